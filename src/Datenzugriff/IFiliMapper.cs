/*
 * Extends IDatenMapper for Fili with lookups by an ILN string, short lists that are sorted or
 * filtered by Filterkriterium, and filtered reads with and without deleted rows.
 * ErzeugeDatenObjektAus is public, so other code can build a Fili straight from an IDataRecord.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFiliMapper : IDatenMapper<Fili>
    {
        IList<Fili> HoleFuerIln(ServerParameter parameter, string iln);
        Fili ErzeugeDatenObjektAus(IDataRecord datensatz);
        IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter);
        IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        ObservableCollection<Fili> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        /// <summary>
        /// Returns a decimal, not an int, and takes only server parameters.
        /// </summary>
        decimal ErmittleMaxFilialnummer(ServerParameter parameter);
        /// <summary>
        /// Takes a temptab name as a string and returns a list of decimals.
        /// </summary>
        IList<decimal> ErmittelFiliFiliUeber(ServerParameter serverParameter, string temptab);
        ObservableCollection<Fili> HoleAlleInklusiveGeloeschteFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }

}
