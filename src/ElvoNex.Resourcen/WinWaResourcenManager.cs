/*
 * Looks up display texts by key in a fixed German table. ErstelleResourcenManager gives every
 * manager the same static dictionary, whatever sprache it receives. The indexer falls back to the
 * key itself, so a lookup never fails and an unknown key shows up as its own text.
 */
using System.Collections.Generic;

namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Die Texte einer Sprache; fehlt ein Text, wird der Schlüssel selbst zurückgegeben.
    /// </summary>
    public class WinWaResourcenManager
    {
        /// <summary>
        /// Built once when the type is first used. Keys compare ordinally and case-sensitively, so
        /// "Bonnr" finds "Bonnummer" but "bonnr" does not. Adding a key that already exists makes
        /// Add throw during type initialisation, and the type then fails on every use. Some values
        /// end in a colon or in a colon and a space, so callers can append a value after them.
        /// </summary>
        private static readonly Dictionary<string, string> _TexteDeutsch = new Dictionary<string, string>
        {
            { "Abgelaufen", "Abgelaufen" },
            { "AendereGutschein", "Gutschein geändert" },
            { "Aktion", "Aktion" },
            { "Ausgestellt", "Ausgestellt" },
            { "AusgVon", "Ausgestellt von" },
            { "Bemerkung", "Bemerkung" },
            { "Benutzer", "Benutzer" },
            { "Beschreibung", "Beschreibung" },
            { "Betrag", "Betrag" },
            { "Bezeichnung", "Bezeichnung" },
            { "Bonnr", "Bonnummer" },
            { "Bonposition", "Bonposition" },
            { "Buchungsdatum", "Buchungsdatum" },
            { "Dublettenbereinigung", "Dublettenbereinigung" },
            { "EingAnKasse", "Eingelöst an Kasse" },
            { "EingBetrag", "Eingelöster Betrag" },
            { "Eingeloest", "Eingelöst" },
            { "EingInFiliale", "Eingelöst in Filiale" },
            { "EingVonKunde", "Eingelöst von Kunde" },
            { "EingVonPers", "Eingelöst von Personal" },
            { "Einloesung", "Einlösung" },
            { "EinlösungStorniert", "Einlösung storniert" },
            { "Erzeugt", "Erzeugt" },
            { "Etikettentyp", "Etikettentyp" },
            { "Filiale", "Filiale" },
            { "FolgendeBarcodesSindBereitsVorhanden", "Folgende Barcodes sind bereits vorhanden:" },
            { "Freigegeben", "Freigegeben" },
            { "GespDurch", "Gesperrt durch" },
            { "Gesperrt", "Gesperrt" },
            { "GesperrtAberAktiveVerkauft", "Gesperrt, aber aktiv verkauft" },
            { "GesperrtMitAuszahlung", "Gesperrt mit Auszahlung" },
            { "GRGA_P1_KEY", "Größengang Prio 1" },
            { "GRGA_P2_KEY", "Größengang Prio 2" },
            { "GRGA_P3_KEY", "Größengang Prio 3" },
            { "Groessengang", "Größengang" },
            { "Groessengang_Prio1", "Bezeichnung Größengang Prio 1" },
            { "Groessengang_Prio2", "Bezeichnung Größengang Prio 2" },
            { "Groessengang_Prio3", "Bezeichnung Größengang Prio 3" },
            { "Gueltig_bis", "Gültig bis" },
            { "GueltigVon", "Gültig von" },
            { "Gutscheinart", "Gutscheinart" },
            { "Ja_Gross", "JA" },
            { "Kalkulation", "Kalkulation" },
            { "Kasse", "Kasse" },
            { "Kunde", "Kunde" },
            { "KurzBezeichnung", "Kurzbezeichnung" },
            { "MWKZ_BEZ", "Bezeichnung MwSt.-Kennzeichen" },
            { "MWKZ_KEY", "MwSt.-Kennzeichen" },
            { "MwstSatz", "MwSt.-Satz" },
            { "NegativerBestandNachVerkauf", "Der Bestand wird durch den Verkauf negativ: " },
            { "NegativerUmsatzNachRuecknahme", "Der Umsatz wird durch die Rücknahme negativ: " },
            { "Nein", "Nein" },
            { "Nummer", "Nummer" },
            { "Onlineshop", "Onlineshop" },
            { "Personal", "Personal" },
            { "Praemie", "Prämie" },
            { "Restbetrag", "Restbetrag" },
            { "Risiko", "Risiko" },
            { "RisikoBez", "Bezeichnung Risiko" },
            { "Status", "Status" },
            { "Teileingeloest", "Teileingelöst" },
            { "Uhrzeit", "Uhrzeit" },
            { "Unbekant", "Unbekannt" },
            { "Verkauf", "Verkauf" },
            { "Verkaufsstorno", "Verkaufsstorno" },
            { "VerkaufsstornoErwirkt", "Verkaufsstorno erwirkt" },
            { "Verkauft", "Verkauft" },
            { "VerkauftAn", "Verkauft an" },
            { "VerkauftVonPers", "Verkauft von Personal" },
            { "VorgangFehlgeschlagen", "Der Vorgang ist fehlgeschlagen." },
            { "Vorsatz", "Vorsatz" },
            { "Warengruppe", "Warengruppe" },
            { "Wert", "Wert" },
        };

        /// <summary>
        /// References the static table itself, so a change through this field would show in every
        /// manager.
        /// </summary>
        private readonly Dictionary<string, string> _Texte;

        /// <summary>
        /// Private, so instances come only from ErstelleResourcenManager.
        /// </summary>
        private WinWaResourcenManager(Dictionary<string, string> texte)
        {
            _Texte = texte;
        }

        /// <summary>
        /// Erzeugt den Manager für die Sprache; vorhanden sind die deutschen Texte.
        /// </summary>
        public static WinWaResourcenManager ErstelleResourcenManager(string sprache)
        {
            return new WinWaResourcenManager(_TexteDeutsch);
        }

        /// <summary>
        /// Read-only; a manager offers no way to add or change texts.
        /// </summary>
        public string this[string schluessel]
        {
            get
            {
                string text;
                // A null key returns null without reaching TryGetValue, which would throw on null.
                // A missing key returns the key, so this["Xyz"] gives "Xyz". A found key returns
                // its text, so this["Ja_Gross"] gives "JA".
                return schluessel != null && _Texte.TryGetValue(schluessel, out text) ? text : schluessel;
            }
        }
    }
}
