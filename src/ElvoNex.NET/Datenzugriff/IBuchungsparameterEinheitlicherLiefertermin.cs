namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only the order key is passed; no new date is part of these parameters.
    /// </summary>
    public interface IBuchungsparameterEinheitlicherLiefertermin : IBuchungsparameter
    {
        /// <summary>
        /// Der Key einer Bestellung, deren Termin geändert werden soll.
        /// </summary>
        int BestNr { get; set; }
    }
}
