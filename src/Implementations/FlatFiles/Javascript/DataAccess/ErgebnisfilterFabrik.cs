/*
 * Turns a filter criterion into the matching result filter, chosen by the lower-cased name of its
 * table field. One instance per filter kind is created on first request, kept in a field and
 * reused for every later request of that kind. Before it is returned, the new criterion is pushed
 * into it through Uebernimm. Callers that request the same kind twice therefore share one object,
 * and the second criterion replaces the first in it.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces;
using GlobaleDefinitions.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Fabrik für Ergebnisfilter.
    /// </summary>
    public class ErgebnisfilterFabrik
    {
        /// <summary>
        /// One cached filter per supported field name; each field stays null until its name is
        /// first requested.
        /// </summary>
        private IErgebnisfilter _ErgebnisFilterAq;

        private IErgebnisfilter _ErgebnisFilterTor;

        private IErgebnisfilter _ErgebnisFilterProf;

        private IErgebnisfilter _ErgebnisFilterDb;

        private IErgebnisfilter _ErgebnisFilterBestand;

        private IErgebnisfilter _ErgebnisFilterVerkauf;

        private IErgebnisfilter _ErgebnisFilterTransferbestand;

        private IErgebnisfilter _ErgebnisFilterEinkauf;

        private IErgebnisfilter _ErgebnisfilterRetoure;

        private IErgebnisfilter _ErgebnisfilterAuswahl;

        private IErgebnisfilter _ErgebnisfilterOffeneDispos;

        private IErgebnisfilter _ErgebnisfilterMitBestand;

        private IErgebnisfilter _ErgebnisfilterOnlineRetourenquote;

        /// <summary>
        /// Criterion of the current Erzeuge call, read by _SetzeFilterIn; it keeps holding the last
        /// criterion after the call returns.
        /// </summary>
        private Filterkriterium _Filter;

        public IErgebnisfilter Erzeuge(Filterkriterium filter)
        {
            // A missing criterion or field name yields null instead of a filter, as does any name
            // the switch below does not list.
            if (filter == null || filter.Tabellenfeld == null)
            {
                return null;
            }

            _Filter = filter;

            // ToLower uses the current culture, so "AQ", "Aq" and "aq" all select the same filter.
            switch (_Filter.Tabellenfeld.ToLower())
            {
                case "aq":
                    // The ?? creates the filter only on first use; later "aq" requests reconfigure
                    // and return that same instance.
                    _ErgebnisFilterAq = _SetzeFilterIn(_ErgebnisFilterAq ?? new ErgebnisfilterAq());
                    return _ErgebnisFilterAq;
                case "db":
                    _ErgebnisFilterDb = _SetzeFilterIn(_ErgebnisFilterDb ?? new ErgebnisfilterDb());
                    return _ErgebnisFilterDb;
                case "tor":
                    _ErgebnisFilterTor = _SetzeFilterIn(_ErgebnisFilterTor ?? new ErgebnisfilterTor());
                    return _ErgebnisFilterTor;
                case "prof":
                    _ErgebnisFilterProf = _SetzeFilterIn(_ErgebnisFilterProf ?? new ErgebnisfilterProf());
                    return _ErgebnisFilterProf;
                case "bestand":
                    _ErgebnisFilterBestand =
                        _SetzeFilterIn(_ErgebnisFilterBestand ?? new ErgebnisfilterBestand());
                    return _ErgebnisFilterBestand;
                case "transfer":
                    _ErgebnisFilterTransferbestand =
                        _SetzeFilterIn(_ErgebnisFilterTransferbestand ?? new ErgebnisfilterTransferbestand());
                    return _ErgebnisFilterTransferbestand;
                case "verkauf":
                    _ErgebnisFilterVerkauf =
                        _SetzeFilterIn(_ErgebnisFilterVerkauf ?? new ErgebnisfilterVerkauf());
                    return _ErgebnisFilterVerkauf;
                case "einkauf":
                    _ErgebnisFilterEinkauf =
                        _SetzeFilterIn(_ErgebnisFilterEinkauf ?? new ErgebnisfilterEinkauf());
                    return _ErgebnisFilterEinkauf;
                case "retoure":
                    _ErgebnisfilterRetoure =
                        _SetzeFilterIn(_ErgebnisfilterRetoure ?? new ErgebnisfilterRetoure());
                    return _ErgebnisfilterRetoure;
                case "auswahl":
                    _ErgebnisfilterAuswahl =
                        _SetzeFilterIn(_ErgebnisfilterAuswahl ?? new ErgebnisfilterAuswahl());
                    return _ErgebnisfilterAuswahl;
                case "offenedispos":
                    _ErgebnisfilterOffeneDispos =
                        _SetzeFilterIn(_ErgebnisfilterOffeneDispos ?? new ErgebnisfilterOffeneDispos());
                    return _ErgebnisfilterOffeneDispos;
                case "mitbestand":
                    _ErgebnisfilterMitBestand =
                        _SetzeFilterIn(_ErgebnisfilterMitBestand ?? new ErgebnisfilterMitBestand());
                    return _ErgebnisfilterMitBestand;
                case "onlineretourenquote":
                    // The name "onlineretourenquote" is served by ErgebnisfilterOrq.
                    _ErgebnisfilterOnlineRetourenquote =
                        _SetzeFilterIn(_ErgebnisfilterOnlineRetourenquote ?? new ErgebnisfilterOrq());
                    return _ErgebnisfilterOnlineRetourenquote;
            }

            return null;
        }

        /// <summary>
        /// Copies the current criterion into the filter and hands back the same instance, so each
        /// case can assign and return in one expression.
        /// </summary>
        private IErgebnisfilter _SetzeFilterIn(IErgebnisfilter ergebnisFilter)
        {
            ergebnisFilter.Uebernimm(_Filter);
            return ergebnisFilter;
        }
    }
}
