namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;

    public class ErgebnisfilterProf : Ergebnisfilter
    {
        /// <summary>
        /// führt die Berechnung durch
        /// </summary>
        /// <param name="position"></param>
        protected override void _Berechne(BLKurzPosition position)
        {
            // The value comes from the Ermittler; the passed position is not used.
            this._Wert = this.Ermittler.BerechneProf();
        }
    }
}
