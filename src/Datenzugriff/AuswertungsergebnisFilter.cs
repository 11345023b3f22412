/*
 * Decides whether a position belongs in an evaluation result. SetzeFilter turns each criterion
 * into a result filter through the factory, and MussInsErgebnis admits a position only if all of
 * those filters accept it.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Klasse die feststellt ob ein Element in das Ergebnis darf oder nicht
	/// </summary>
	public class AuswertungsergebnisFilter
	{                   
		private IList<Filterkriterium> _Filter = null;
        private List<IErgebnisfilter> _Ergebnisfilter = null;
	    private readonly ErgebnisfilterFabrik _ErgebnisfilterFabrik = null;

        public BLWerteErmittler Ermittler { get; set; }

        public AuswertungsergebnisFilter() : this(new ErgebnisfilterFabrik())
        { }

        public AuswertungsergebnisFilter(ErgebnisfilterFabrik ergebnisfilterFabrik)
	    {
            this._ErgebnisfilterFabrik = ergebnisfilterFabrik;
	    }

        /// <summary>
        /// Ermittler is copied into each filter here, so it must be set before this call. A null
        /// list leaves the previous filters in place.
        /// </summary>
        public void SetzeFilter(IList<Filterkriterium> filterErgebnis)
        {
            if (filterErgebnis == null) return;

            this._Filter = filterErgebnis;
            this._Ergebnisfilter = new List<IErgebnisfilter>();
            foreach (Filterkriterium filterkriterium in _Filter)
            {
                IErgebnisfilter ergebnisfilter = this._ErgebnisfilterFabrik.Erzeuge(filterkriterium);
                // Criteria that the factory maps to null are skipped. A filter equal to one
                // already added is kept only once.
                if ((ergebnisfilter != null) && (!this._Ergebnisfilter.Contains(ergebnisfilter)))
                {
					ergebnisfilter.Ermittler = Ermittler;
                    _Ergebnisfilter.Add(ergebnisfilter);
                }
            }
        }

		public bool MussInsErgebnis(BLKurzPosition position)
		{
            // SetzeFilter must have been called first with a non-null list. With no filters the
            // result is true, so every position passes.
            return _Ergebnisfilter.All(filter => filter.MussInsErgebnis(position));
		}
	}
}
