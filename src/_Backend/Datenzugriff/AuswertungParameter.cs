/*
 * Holds three separate lists of filter criteria for an evaluation, exposed through
 * IBaseAuswertungParameter.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BaseAuswertungParameter : IBaseAuswertungParameter
    {
        public IList<Filterkriterium> Filter { get; set; }

        public IList<Filterkriterium> FilterAuswertung { get; set; }

        public IList<Filterkriterium> FilterErgebnis { get; set; }
    }
}
