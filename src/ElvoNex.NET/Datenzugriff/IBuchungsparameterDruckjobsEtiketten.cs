using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Menge is a decimal here, while other parameter sets use int quantities. PosRef is a byte, so
    /// its range ends at 255, which is the upper end of the 51 to 255 band described below.
    /// </summary>
    public interface IBuchungsparameterDruckjobsEtiketten : IBuchungsparameter
    {
        /// <summary>
        /// Der Key des Artikels in dieser Ausprägung, wessen Etiketten gedruckt werden.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der Key der Ausprägungsart, unter welcher dieser Artikel etikettiert werden soll.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Der Key der Filiale, aus der dieser Artikel gedruckt werden soll.
        /// </summary>
        int KeyFili { get; set; }
        /// <summary>
        /// Die laufende Nummer des Verkaufsteils innerhalb des Artikels. 
        /// 1-50 beginnt der Preis mit dem nächst kleineren Datum, welches diese Bedingung erfüllt. 
        /// 51-255 beginnt der Preis jeweils zum relativen Datum 1-205.
        /// </summary>
        byte PosRef { get; set; }
        /// <summary>
        /// Die zu etikettierende Menge des Artikels in der Einheitenquantität, falls Matrixartikel, ist kein Wert zu erfassen.
        /// </summary>
        decimal Menge { get; set; }
        /// <summary>
        /// Die Buchungsart der Buchung, unter welcher die Preisänderung bzw. die Neuetikettierung durchgeführt werden sollen.
        /// </summary>
        byte BuchArt { get; set; }
        /// <summary>
        /// Das Preisänderungsdatum, mit welchem die Preisänderung bzw. die Neuetikettierung durchgeführt werden sollen.
        /// </summary>
        DateTime PreisDatum { get; set; }
        /// <summary>
        /// Der Aktionskey (0 wenn keine Aktion).
        /// </summary>
        int Aktion { get; set; }
        /// <summary>
        /// Der Etikettentyp - ausgezeichnete Einheiten, falls nicht angegeben, wird LEER verwendet.
        /// </summary>
        string Ettyp { get; set; }
        /// <summary>
        /// Nach Preisänderung zu Artikeletikettierung, der Key des Druckrechners.
        /// </summary>
        int DruckTyp { get; set; }
        /// <summary>
        /// Der maximale Dateiname der Dbase-Datei BARCODEN.DBF.
        /// </summary>
        int MaxDjobNr { get; set; }
        /// <summary>
        /// KeyKund is nullable, so a print job can carry no customer at all. Other parameter sets
        /// use a non-nullable int for KeyKund.
        /// </summary>
        int? KeyKund { get; set; }
    }
}
