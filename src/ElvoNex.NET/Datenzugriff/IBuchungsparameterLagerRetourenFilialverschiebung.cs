using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// IstRetoure and IstReklamation further down are independent flags, and nothing in the type
    /// stops both from being true. The dates, KeyPers and KeyFiliBestand may be null. The price,
    /// Versandkosten and Sonstiges fields cannot be null and read as 0 when unset.
    /// </summary>
    public interface IBuchungsparameterLagerRetourenFilialverschiebung : IBuchungsparameter
    {
        /// <summary>
        /// Mandant is an int and Editor a short here. IBuchungsparameterWareneingang uses byte and
        /// int for the same names, so a Mandant moved there must lie between 0 and 255.
        /// </summary>
        int Mandant { get; set; }
        short Editor { get; set; }
        /// <summary>
        /// Filialkey.
        /// </summary>
        int VonKeyFili { get; set; }
        /// <summary>
        /// Filialkey.
        /// </summary>
        int AnKeyFili { get; set; }
        /// <summary>
        /// Lieferant.
        /// </summary>
        int KeyLief { get; set; }
        /// <summary>
        /// These article keys sit at header level. KeyAaus is a byte, so it runs from 0 to 255.
        /// </summary>
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        /// <summary>
        /// Buchungsdatum (UTC).
        /// </summary>
        DateTime? Buchungsdatum { get; set; }
        /// <summary>
        /// Originalkey der erfassenden Person für Filiale-zu-Filiale-Rückgaben.
        /// </summary>
        int? KeyPers { get; set; }
        /// <summary>
        /// Ersatzkennzeichen.
        /// </summary>
        bool KundeHatErsatz { get; set; }
        /// <summary>
        /// Memotext zu den gezogenen Stornos.
        /// </summary>
        string Bemerkung { get; set; }
        /// <summary>
        /// Retouren, wo Key.
        /// </summary>
        int KuerzelWo { get; set; }
        /// <summary>
        /// Retouren, was Key.
        /// </summary>
        int KuerzelGrund { get; set; }
        /// <summary>
        /// Retouren, wunsch Key.
        /// </summary>
        int KuerzelWunsch { get; set; }
        /// <summary>
        /// Einkaufspreis.
        /// </summary>
        decimal EkNetto { get; set; }
        /// <summary>
        /// Einkaufspreis.
        /// </summary>
        decimal EkBrutto { get; set; }
        /// <summary>
        /// Einkaufspreis.
        /// </summary>
        decimal EkKosten { get; set; }
        /// <summary>
        /// Verkaufspreis.
        /// </summary>
        decimal VkIstBrutto { get; set; }
        /// <summary>
        /// Setzt das Vertrauenslimit auf false oder rührt es nicht an (default wird IST verwendet).
        /// </summary>
        bool Vertrauenslimit { get; set; }
        /// <summary>
        /// Treibt die Bestände der Lagerretouren HINTERHER.
        /// </summary>
        bool BestandReduzieren { get; set; }
        /// <summary>
        /// Neuer Filialkey.
        /// </summary>
        int? KeyFiliBestand { get; set; }
        /// <summary>
        /// Versandart.
        /// </summary>
        string Versandart { get; set; }
        /// <summary>
        /// Versandkosten.
        /// </summary>
        decimal Versandkosten { get; set; }
        /// <summary>
        /// LieferscheinNr.
        /// </summary>
        string LieferscheinNr { get; set; }
        /// <summary>
        /// Rechnungsnummer.
        /// </summary>
        string RechnungsNr { get; set; }
        /// <summary>
        /// Ersatztext.
        /// </summary>
        string Ersatztext { get; set; }
        /// <summary>
        /// Sonstiges 1.
        /// </summary>
        decimal Sonstiges1 { get; set; }
        /// <summary>
        /// Sonstiges 2.
        /// </summary>
        decimal Sonstiges2 { get; set; }
        /// <summary>
        /// Default NOW.
        /// </summary>
        DateTime? WeDatum { get; set; }
        /// <summary>
        /// Buchungsdatum vom Lagerretouren am/ bei Wechsel.
        /// </summary>
        DateTime? Anlagedatum { get; set; }
        /// <summary>
        /// Buchungsdatum vom Lagerretouren am/ bei Reparaturauftrag.
        /// </summary>
        DateTime? Erledigungsdatum { get; set; }
        /// <summary>
        /// The list is settable and can be replaced as a whole.
        /// </summary>
        IList<BuchungsparameterLagerRetourenFilialverschiebungPosition> Positionen { get; set; }
        /// <summary>
        /// Kennzeichnung: Ist es eine Retoure.
        /// </summary>
        bool IstRetoure { get; set; }
        /// <summary>
        /// Kennzeichnung: Ist es eine Reklamation.
        /// </summary>
        bool IstReklamation { get; set; }
    }
}
