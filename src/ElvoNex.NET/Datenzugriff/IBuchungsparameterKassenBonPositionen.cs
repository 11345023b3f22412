using System;

namespace ElvoNex.Datenzugriff
{

    /// <summary>
    /// Dieses Interface beschreibt die Parameterklasse für das Anlegen von KassenBon Positionen.
    /// </summary>
    public interface IBuchungsparameterKassenBonPositionen : IBuchungsparameter
    {
        /// <summary>
        /// Filialkey.
        /// </summary>
        int kabp_key_fili { get; set; }
        /// <summary>
        /// Nummer der Kasse.
        /// </summary>
        byte kabp_kasse { get; set; }
        /// <summary>
        /// Kassakey.
        /// </summary>
        int kabp_key_kast { get; set; }
        /// <summary>
        /// Bonnr.
        /// </summary>
        int kabp_bonnr { get; set; }
        /// <summary>
        /// Bonpos.
        /// </summary>
        int kabp_bonpos { get; set; }
        /// <summary>
        /// PersKey (erfasser).
        /// </summary>
        int kabp_key_pers { get; set; }
        /// <summary>
        /// Bezeichnung, Kurzbezeichnung.
        /// </summary>
        string kabp_bezeichnung { get; set; }
        /// <summary>
        /// Posart: normaler Verkauf, Rücknahme, Sonstiges: Buttonkassen.
        /// </summary>
        byte? kabp_posart { get; set; }
        /// <summary>
        /// key Warengruppe, default Leerzeichen.
        /// </summary>
        string kabp_warengrp { get; set; }
        /// <summary>
        /// AIND-Referenz, Default: <empty>.
        /// </summary>
        string kabp_anr { get; set; }
        /// <summary>
        /// Agru-Key.
        /// </summary>
        int? kabp_key_agru { get; set; }
        /// <summary>
        /// Aaus-Key.
        /// </summary>
        byte? kabp_key_aaus { get; set; }
        /// <summary>
        /// Nr des VK.
        /// </summary>
        byte? kabp_pos_ref { get; set; }
        /// <summary>
        /// Gr.
        /// </summary>
        string kabp_groesse { get; set; }
        /// <summary>
        /// MENGE in Einheitenquant.
        /// </summary>
        int? kabp_menge { get; set; }
        /// <summary>
        /// VERKAUFSPREIS in Mandantenwährung (SOLL).
        /// </summary>
        decimal? kabp_vk_soll { get; set; }
        /// <summary>
        /// VERKAUFSPREIS in Mandantenwährung (IST).
        /// </summary>
        decimal? kabp_vk_akt { get; set; }
        /// <summary>
        /// Rabattwert und EAN für Fremdrabatt.
        /// </summary>
        string kabp_rabatt { get; set; }
        /// <summary>
        /// Mwst.
        /// </summary>
        decimal? kabp_mwst { get; set; }
        /// <summary>
        /// Positionsgesamt.
        /// </summary>
        decimal kabp_gesamt { get; set; }
        /// <summary>
        /// Reduzierungsgrund.
        /// </summary>
        string kabp_redgru { get; set; }
        /// <summary>
        /// Reklamationsgrund.
        /// </summary>
        string kabp_reklgru { get; set; }
        /// <summary>
        /// Satzkennzeichen.
        /// </summary>
        bool? kabp_set { get; set; }
        /// <summary>
        /// Art der Verkaufserfassung.
        /// </summary>
        string kabp_eingabe { get; set; }
        /// <summary>
        /// Status.
        /// </summary>
        byte kabp_status { get; set; }
        /// <summary>
        /// Fehlernummer.
        /// </summary>
        short? kabp_fehler { get; set; }
        /// <summary>
        /// Rabatt_Betrag.
        /// </summary>
        decimal kabp_rabatt_betrag { get; set; }
        /// <summary>
        /// Mwst_Betrag.
        /// </summary>
        decimal kabp_mwst_betrag { get; set; }
        /// <summary>
        /// Gültig bis Datum.
        /// </summary>
        DateTime? kabp_datumbis { get; set; }
        /// <summary>
        /// Text.
        /// </summary>
        string kabp_memo1 { get; set; }
        /// <summary>
        /// Text 2.
        /// </summary>
        string kabp_memo2 { get; set; }
        /// <summary>
        /// Editdatum.
        /// </summary>
        DateTime? kabp_editdat { get; set; }
        /// <summary>
        /// Vk_Akt in Hauswährung.
        /// </summary>
        decimal kabp_vkakt_hauswaer { get; set; }
        /// <summary>
        /// Vk_Soll in Hauswährung.
        /// </summary>
        decimal kabp_vksoll_hauswaer { get; set; }
        /// <summary>
        /// 1. unqisches Kurzzeichen aus einer int Abfolge resultierend. Zum Beipiel Graumarkt.
        /// </summary>
        string referenz { get; set; }
        /// <summary>
        /// Key Stornofiliale falls Storno des Originalbons.
        /// </summary>
        int? awal_key_fili { get; set; }
        /// <summary>
        /// Key Stornokasse falls Storno des Originalbons.
        /// </summary>
        byte? awal_kasse { get; set; }
        /// <summary>
        /// Key des Kassakeys des Stornobons, wenn angegeben.
        /// </summary>
        int? awal_key_kast { get; set; }
        /// <summary>
        /// Key der Bonnummer des Bons, welcher storniert wird.
        /// </summary>
        int? awal_bonnr { get; set; }
        /// <summary>
        /// Key der Bonposition des Bons, welcher storniert wird.
        /// </summary>
        int? awal_bonpos { get; set; }
        /// <summary>
        /// Prämienwert für die Speicherung der Prämienberechnung für die Abrechnung der Aktionen beim Lieferanten.
        /// </summary>
        decimal? nKabpAgruPrwert { get; set; }
        /// <summary>
        /// Zugeordnete Prämienarten für die Speicherung der Prämienberechnung für die Abrechnung der Aktionen beim Lieferanten.
        /// </summary>
        string cKabpAgruPrae { get; set; }
        /// <summary>
        /// Berechnung für die Abrechnung der Aktionen beim Lieferanten durchgeführt.
        /// </summary>
        bool lPraemienberechnet { get; set; }
        /// <summary>
        /// These Ist, rounding and total values are nullable, unlike kabp_gesamt and the _betrag
        /// fields above, so a caller may leave them unset.
        /// </summary>
        decimal? kabp_vk_ist { get; set; }
        decimal? kabp_vkist_hauswaer { get; set; }
        /// <summary>
        /// For kabp_rundung and kabp_rundung_mwst, null and 0 are distinct values, so "not passed"
        /// can be told apart from "no rounding".
        /// </summary>
        decimal? kabp_rundung { get; set; }
        decimal? kabp_rundung_mwst { get; set; }
        decimal? kabp_vkist_gesamt { get; set; }
        decimal? kabp_mwst_gesamt { get; set; }
        /// <summary>
        /// Non-nullable, unlike its neighbours, so it always holds a value and reads as 0 if never
        /// assigned.
        /// </summary>
        decimal kabp_vk_vksoll { get; set; }
        /// <summary>
        /// 1. Direktbuchung im KEA.
        /// </summary>
        bool kabp_direktbuchung { get; set; }
        /// <summary>
        /// Zugabekennzeichnung:.
        /// 0 Normaler Verkauf.
        /// 1 Zugabe.
        /// </summary>
        byte kabp_zugabe { get; set; }
        /// <summary>
        /// Suchmaske Transfer - was.
        /// </summary>
        int? kabp_tbst_was { get; set; }
        /// <summary>
        /// Suchmaske Transfer - wo.
        /// </summary>
        int? kabp_tbst_wo { get; set; }
        /// <summary>
        /// Has three states: true, false, or null when not stated.
        /// </summary>
        bool? kabp_hat_ersatz { get; set; }
        /// <summary>
        /// AWAR-Key vom Original-Bon durch das Offenkeyprinzip ersetzt werden.
        /// </summary>
        string kabp_retourennummer { get; set; }
        /// <summary>
        /// A plain bool, so unlike kabp_hat_ersatz it cannot be left unstated.
        /// </summary>
        bool kabp_lagerretoure { get; set; }
        /// <summary>
        /// kabp_gwv.
        /// </summary>
        bool kabp_gwv { get; set; }
        /// <summary>
        /// Mwst-Typ 0, 1 = Netto, 2 = Brutto.
        /// </summary>
        short kabp_mwst_typ { get; set; }
        /// <summary>
        /// A non-nullable decimal, so an unset base price reads as 0, not as missing.
        /// </summary>
        decimal kabp_basispreis { get; set; }
    }
}
