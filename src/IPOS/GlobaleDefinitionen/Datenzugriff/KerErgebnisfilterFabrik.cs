/*
 * Turns a filter criterion into a result filter by its field name, compared case-insensitively;
 * "onlineretourenquote" is the only field recognized. That filter is created once and reused, so
 * each later criterion for the field reconfigures the same instance. A null criterion, a null
 * field or an unknown field gives null.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KerErgebnisfilterFabrik
    {
        private IKerErgebnisfilter _ErgebnisfilterKerOnlineRetourenquote;
        /// <summary>
        /// Holds the criterion of the current Erzeuge call for _SetzeFilterIn.
        /// </summary>
        private Filterkriterium _Filter;

        public IKerErgebnisfilter Erzeuge(Filterkriterium filter)
        {
            if (filter == null || filter.Tabellenfeld == null)
            {
                return null;
            }
            _Filter = filter;
            switch (_Filter.Tabellenfeld.ToLower())
            {
                case "onlineretourenquote":
                    _ErgebnisfilterKerOnlineRetourenquote = _SetzeFilterIn(_ErgebnisfilterKerOnlineRetourenquote ?? new ErgebnisfilterKerOrq());
                    return _ErgebnisfilterKerOnlineRetourenquote;
            }
            return null;
        }

        private IKerErgebnisfilter _SetzeFilterIn(IKerErgebnisfilter ergebnisFilter)
        {
            ergebnisFilter.Uebernimm(_Filter);
            return ergebnisFilter;
        }
    }
}
