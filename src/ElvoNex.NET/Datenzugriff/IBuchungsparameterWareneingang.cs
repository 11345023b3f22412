using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Dieses Interface beschreibt die Parameterklasse für die Wareneingangsbuchung.
    /// </summary>
    public interface IBuchungsparameterWareneingang : IBuchungsparameter
    {
        /// <summary>
        /// Key des Mandanten.
        /// </summary>
        byte Mandant { get; set; }
        /// <summary>
        /// Key des Editor-Users.
        /// </summary>
        int Editor { get; set; }
        /// <summary>
        /// Key der Ausprägung.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Key der Ausprägungsart.
        /// </summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Key Datum.
        /// </summary>
        DateTime EingangsDatum { get; set; }
        /// <summary>
        /// Lieferscheinnr.
        /// </summary>
        string LieferscheinNr { get; set; }
        /// <summary>
        /// Re-Nummer.
        /// </summary>
        string RechnungsNr { get; set; }
        /// <summary>
        /// Default aktuelles Datum.
        /// </summary>
        DateTime? Rechnungsdatum { get; set; }
        /// <summary>
        /// Footnote.
        /// </summary>
        string TableName { get; set; }
        /// <summary>
        /// Lieferscheinnummer für den Druck.
        /// </summary>
        int DjLieferschein { get; set; }
        /// <summary>
        /// Default FEDAS2 oder extern angegeben.
        /// </summary>
        string BkorReferenz { get; set; }
        /// <summary>
        /// Key des Persontyps.
        /// </summary>
        int KeyPers { get; set; }
        /// <summary>
        /// Sonstiges.
        /// </summary>
        string Beig { get; set; }
        /// <summary>
        /// Tage von der Berecnung von: valuta = wedatum + (valuta * 86400.00) = wedatum + (valuta * (60 * 60 * 24).
        /// </summary>
        int Valuta { get; set; }
        /// <summary>
        /// Gibt an ob ein WE ungeachtet der Dispomenge gebucht werden darf.
        /// </summary>
        bool WeMengeGroesserDispoMengeErlaubt { get; set; }

        /// <summary>
        /// Valuta is a whole number of days. By the formula above, Valuta 14 adds 14 × 86400 =
        /// 1,209,600 seconds to the receipt date. Mandant is a byte (0 to 255) and Editor an int,
        /// whereas IBuchungsparameterLagerRetourenFilialverschiebung uses int and short for these.
        /// </summary>
        IList<IBuchungsparameterWareneingangPosition> Positionen { get; set; }
    }
}
