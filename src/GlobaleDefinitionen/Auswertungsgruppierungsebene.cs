namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Ebene, nach der das Ergebnis einer Auswertung gruppiert wird, mit den Spalten, die sie im Ergebnis belegt.
    /// </summary>
    public class Auswertungsgruppierungsebene
    {
        public GruppierungsebeneTyp EbenenTyp { get; set; }

        public string SpaltennameFuerKennzeichen { get; set; }

        public string SpaltennameFuerBezeichnung { get; set; }

        public string SpaltennameImErgebnis { get; set; }

        public bool NichtFuerAnzeige { get; set; }
    }
}
