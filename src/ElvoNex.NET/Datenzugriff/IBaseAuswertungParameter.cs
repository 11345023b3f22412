/*
 * Groups three settable Filterkriterium lists, Filter, FilterAuswertung and FilterErgebnis,
 * carried by an evaluation parameter object.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBaseAuswertungParameter
    {
        IList<Filterkriterium> Filter { get; set; }
        IList<Filterkriterium> FilterAuswertung { get; set; }
        IList<Filterkriterium> FilterErgebnis { get; set; }
    }
}
