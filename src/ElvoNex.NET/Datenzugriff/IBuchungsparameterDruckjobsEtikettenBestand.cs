namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Unlike IBuchungsparameterDruckjobsEtiketten, this interface has no branch, PosRef or
    /// quantity. Bestandsarten is passed as an int.
    /// </summary>
    public interface IBuchungsparameterDruckjobsEtikettenBestand : IBuchungsparameter
    {
        /// <summary>
        /// Der Key des Artikels in dieser Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Der Key des Druckers.
        /// </summary>
        int DruckTyp { get; set; }
        /// <summary>
        /// Der Key des Etikettentyps.
        /// </summary>
        string EtikettenTyp { get; set; }
        /// <summary>
        /// Ansicht warum es gedruckt wird.
        /// </summary>
        int Bestandsarten { get; set; }
        /// <summary>
        /// Der maximale Dateiname der Dbase-Datei BARCODEN.DBF.
        /// </summary>
        int MaxDjobNr { get; set; }
    }
}
