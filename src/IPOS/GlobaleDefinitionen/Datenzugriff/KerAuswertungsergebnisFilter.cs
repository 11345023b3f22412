/*
 * Decides whether an evaluation row belongs in the result. SetzeFilter turns each criterion into a
 * result filter through the factory, skips unknown fields and repeats, and passes the current
 * Berechner on to each filter. MussInsErgebnis keeps a row only if every filter accepts it, and
 * with no filters it keeps every row. Berechner must be set before SetzeFilter, and SetzeFilter
 * must receive a non-null list before MussInsErgebnis is called.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KerAuswertungsergebnisFilter
    {
        private IList<Filterkriterium> _Filter;
        private List<IKerErgebnisfilter> _Ergebnisfilter;
        private readonly KerErgebnisfilterFabrik _ErgebnisfilterFabrik;

        public KennzahlenBerechner Berechner { get; set; }

        public KerAuswertungsergebnisFilter():this(new KerErgebnisfilterFabrik())
        {
        }
        public KerAuswertungsergebnisFilter(KerErgebnisfilterFabrik ergebnisfilterFabrik)
        {
            _ErgebnisfilterFabrik = ergebnisfilterFabrik;
        }

        public void SetzeFilter(IList<Filterkriterium> filterErgebnis)
        {
            // A null list leaves any earlier filters in place.
            if (filterErgebnis == null)
            {
                return;
            }
            _Filter = filterErgebnis;
            _Ergebnisfilter=new List<IKerErgebnisfilter>();
            foreach (Filterkriterium filter in _Filter)
            {
                IKerErgebnisfilter ergebnisfilter = _ErgebnisfilterFabrik.Erzeuge(filter);
                // The factory returns the same instance again for a repeated field. Contains skips
                // it, and that instance already holds the later criterion's settings.
                if (ergebnisfilter != null && !_Ergebnisfilter.Contains(ergebnisfilter))
                {
                    ergebnisfilter.Berechner = Berechner;
                    _Ergebnisfilter.Add(ergebnisfilter);
                }
            }
        }

        public bool MussInsErgebnis(KerKompaktAbbildung position)
        {
            // Enumerable.All throws ArgumentNullException while _Ergebnisfilter is still null.
            return _Ergebnisfilter.All(filter => filter.MussInsErgebnis(position));
        }

    }
}
