using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Branch, date and label settings are given once for the whole booking. Buchungsdatum is
    /// non-nullable here, whereas IBuchungsparameterDispoVerteilung allows null.
    /// </summary>
    public interface IBuchungsparameterDispoMinus : IBuchungsparameter
    {
        /// <summary>Gibt die Agru an für die der Dispo Plus Eintrag erstellt werden.</summary>
        int KeyAgru { get; set; }
        /// <summary>Gibt die Aaus an für die der Dispo Plus Eintrag erstellt werden.</summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key der Filiale.
        /// </summary>
        int KeyFili { get; set; }

        /// <summary>
        /// Memo zu integrierter Buchung.
        /// </summary>
        string Memo { get; set; }

        /// <summary>
        /// Buchungsdatum.
        /// </summary>
        DateTime Buchungsdatum { get; set; }

        /// <summary>Gibt an ob die Busines Regeln für den Laptop Import eingehalten werden müssen.</summary>
        bool Laptopimport { get; set; }

        /// <summary>Labelname.</summary>
        string FsName { get; set; }
        /// <summary>Nummer des Etiketts das mit dem Artikel gedruckt werden soll.</summary>
        byte FsNummer { get; set; }
        /// <summary>
        /// Gibt an wie viel Etiketten gedruckt werden sollen.
        /// </summary>
        int FsAnzahl { get; set; }
        /// <summary>
        /// Barcode-Typ.
        /// </summary>
        string FsEan { get; set; }

        /// <summary>
        /// Each position names its own Bestellnummer and LaufendeNummer. The positions of one call
        /// can therefore point at different orders while sharing the header's article and branch
        /// keys.
        /// </summary>
        IList<IBuchungsparameterDispoMinusPosition> Positionen { get; set; }
    }
}
