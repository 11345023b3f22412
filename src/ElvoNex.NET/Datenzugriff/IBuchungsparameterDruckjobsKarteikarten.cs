namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterDruckjobsKarteikarten : IBuchungsparameter
    {
        /// <summary>
        /// Der Key (EXN2-Feld "Key") des Artikels in dieser Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der Key (EXK3-Feld "Key") der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// MaxDjobNr and DruckTyp use the same int types as in the label print jobs.
        /// </summary>
        int MaxDjobNr { get; set; }
        int DruckTyp { get; set; }
    }
}
