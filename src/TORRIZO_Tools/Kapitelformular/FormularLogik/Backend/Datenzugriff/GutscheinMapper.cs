/*
 * Reads, exports, creates and updates voucher rows in dbo.guts. One select statement contains a
 * TOP placeholder, which each call replaces: 1000 rows for the plain filter call, a caller-chosen
 * limit, or no limit for the file export. Each row read becomes a voucher in
 * ErzeugeDatenObjektAus, which derives the expired status, the status text and the number prefix.
 * While the shared export flag is set, it writes the voucher to the CSV writer, and
 * _LiesDatenInListeAus then leaves it out of the result list. Saving goes through the base
 * SpeichereListe with the insert and update SQL and parameters defined here. Each public operation
 * resets AktuelleFehlermeldungen first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper für Gutscheine, die man unter IPOS in den Stammdaten verwalten kann.
    /// </summary>
    public class GutscheinMapper : DatenMapper<Gutschein>, IGutscheinMapper
    {
        /// <summary>
        /// Plain column expressions for the two customer names. The encrypting subclass substitutes
        /// decrypting expressions for these.
        /// </summary>
        private const string _PlatzhalterVerkauftAn = "kund1.kund_kurz";
        private const string _PlatzhalterEingeloestVon = "kund2.kund_kurz";

        /// <summary>
        /// True only between the two assignments in ErmittelUndSchreibeDaten. It switches row
        /// handling from collecting into a list to streaming into the export file.
        /// </summary>
        private bool _SchreibeExportdateiDirekt;
        private readonly IGutscheinExportSchreiber _GutscheinExportSchreiber;
        private readonly IAbfragenAusfuehrerExtended _AbfragenAusfuehrerExtended;

        /// <summary>
        /// Uses the default export writer and query runner.
        /// </summary>
        public GutscheinMapper()
            : this(new GutscheinExportSchreiber(), new AbfragenAusfuehrerExtended())
        {

        }
        /// <summary>
        /// Lets callers supply the export writer and the query runner used for web-service
        /// creation.
        /// </summary>
        public GutscheinMapper(IGutscheinExportSchreiber gutscheinExportSchreiber, IAbfragenAusfuehrerExtended abfragenAusfuehrerExtended)
        {
            _GutscheinExportSchreiber = gutscheinExportSchreiber;
            _AbfragenAusfuehrerExtended = abfragenAusfuehrerExtended;
        }

        /// <summary>
        /// Ermittelt die Gutscheine für den übergebenen Filter.
        /// Liefert eine Liste mit den Top 1000 Gutscheinen aus selbiger.
        /// Der SQL Filter muss für MSSQL Definiert werden.
        /// </summary>
        /// <param name="serverParameter">Die Serververbindung</param>
        /// <param name="filterkriterien">Der SQL Filter</param>
        /// <returns>Eine Liste mit den Werten des Filters (max. Top 1000).</returns>
        public override ObservableCollection<Gutschein> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // The plain filter call is always capped at 1000 rows.
            return HoleAlleFuerFilter(serverParameter, filterkriterien, 1000);
        }
        /// <summary>
        /// Ermittelt die Gutscheine für den übergebenen Filter.
        /// Liefert eine Liste mit der Top X Gutscheinen aus selbiger.
        /// Der SQL Filter muss für MSSQL Definiert werden.
        /// </summary>
        /// <param name="serverParameter">Die Serververbindung</param>
        /// <param name="filterkriterien">Der SQL Filter</param>
        /// <returns>Eine Liste mit den Werten des Filters (max. Top X).</returns>
        public ObservableCollection<Gutschein> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int selectTop)
        {
            // Abfrage mit konkretem Typ für IPOS
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _ReplaceTopXSelectAlle(_SqlSelectAlle, selectTop));
        }

        /// <summary>
        /// Only resets the error object; no field validation produces errors for a voucher here.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Gutschein gutschein)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        /// <summary>
        /// The order matters: open the file and write the header, turn on streaming, run the
        /// unlimited query (0 removes the TOP clause), turn streaming off, then flush buffered
        /// lines. The result list of the query is discarded, because rows are written rather than
        /// collected.
        /// </summary>
        public FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei)
        {
            _GutscheinExportSchreiber.BereiteCsvExportVor(datei);
            _GutscheinExportSchreiber.SchreibeDateikopf();
            _SchreibeExportdateiDirekt = true;
            _HoleAlleFuerFilter(serverParameter, filter, _ReplaceTopXSelectAlle(_SqlSelectAlle, 0));
            _SchreibeExportdateiDirekt = false;
            _GutscheinExportSchreiber.SchreibeVorhandeneRestzeilen();
            return AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Erstellt aus dem übergebenen Datensatz ein passendes Datenobjekt.
        /// </summary>
        public override Gutschein ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each column name must match an alias in the select statement. Mandant is not read
            // here. Status is set to unchanged for freshly loaded objects.
            Gutschein gutschein = new Gutschein
            {
                KeyGuts = _ErmittleWert<int>(datensatz, "KeyGuts"),
                GutscheinArt = _ErmittleWert<int>(datensatz, "GutscheinArt"),
                Nummer = _ErmittleWert<string>(datensatz, "Nummer"),
                Vorsatz = _ErmittleWert<string>(datensatz, "Vorsatz"),
                KeyFili = _ErmittleWert<int>(datensatz, "KeyFili"),
                Filiale = _ErmittleWert<decimal>(datensatz, "Filiale"),
                KassKasse = _ErmittleWert<byte>(datensatz, "KassKasse"),
                Erzeugt = _ErmittleWert<DateTime?>(datensatz, "Erzeugt"),
                ErzeugtVon = _ErmittleWert<short>(datensatz, "ErzeugtVon"),
                ErzeugtVonText = _ErmittleWert<string>(datensatz, "ErzeugtVonText"),
                BetragErstellt = _ErmittleWert<decimal>(datensatz, "BetragErstellt"),
                RestBetrag = _ErmittleWert<decimal>(datensatz, "RestBetrag"),
                GutscheinArtBezeichnung = _ErmittleWert<string>(datensatz, "GutscheinArtBezeichnung"),
                GueltigVon = _ErmittleWert<DateTime?>(datensatz, "GueltigVon"),
                GueltigBis = _ErmittleWert<DateTime?>(datensatz, "GueltigBis"),
                GutscheinStatus = _ErmittleWert<byte>(datensatz, "GutscheinStatus"),
                Verkauft = _ErmittleWert<DateTime?>(datensatz, "Verkauft"),
                VerkauftAn = _ErmittleWert<string>(datensatz, "VerkauftAn"),
                VerkauftVonPers = _ErmittleWert<string>(datensatz, "VerkauftVonPers"),
                Eingeloest = _ErmittleWert<DateTime?>(datensatz, "Eingeloest"),
                BetragEingeloest = _ErmittleWert<decimal>(datensatz, "BetragEingeloest"),
                EingeloestVon = _ErmittleWert<string>(datensatz, "EingeloestVon"),
                KeyFiliEingeloest = _ErmittleWert<int>(datensatz, "KeyFiliEingeloest"),
                FiliEingeloest = _ErmittleWert<decimal>(datensatz, "FiliEingeloest"),
                KasseEingeloest = _ErmittleWert<byte?>(datensatz, "KasseEingeloest"),
                EingeloestVonPers = _ErmittleWert<string>(datensatz, "EingeloestVonPers"),
                Gesperrt = _ErmittleWert<DateTime?>(datensatz, "Gesperrt"),
                GesperrtVonText = _ErmittleWert<string>(datensatz, "GesperrtVonText"),
                Bemerkung = _ErmittleWert<string>(datensatz, "Bemerkung"),
                NummerErweitert = _ErmittleWert<bool>(datensatz, "NummerErweitert"),
                Status = ElementStatus.Unveraendert
            };

            // The derived fields are filled before export, so the CSV line contains the status
            // text and the prefix.
            gutschein = _AktualisiereGutscheinFelder(gutschein);

            // In export mode the finished voucher goes straight to the writer.
            if (_SchreibeExportdateiDirekt)
            {
                _GutscheinExportSchreiber.SchreibeCsvZeile(gutschein);
            }

            return gutschein;
        }
        /// <summary>
        /// Erzeugt neue Gutscheine.
        /// Erzeugt eine Ausnahme, wenn Fehler auftreten
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="listeGutscheine"></param>
        public void ErzeugeNeueGutscheine(ServerParameter serverParameter, ObservableCollection<Gutschein> listeGutscheine)
        {
            // Reset first, so HatFehler reports only errors from this save.
            AktuelleFehlermeldungen = new FehlerObjekt();
            SpeichereListe(serverParameter, listeGutscheine);

            if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
            {
                throw new Exception(string.Format("Fehler beim Erzeugen der Gutscheine in GutscheinMapper - ErzeugeNeueGutscheine. {0}", AktuelleFehlermeldungen));
            }
        }

        public string ErzeugeNeuenGutscheinFuerWebService(ServerParameter serverParameter, Gutschein gutschein, string suffix)
        {
            // The SQL below inserts, then takes SCOPE_IDENTITY and rewrites guts_nummer as the
            // prefix plus the id left-padded with zeros to 15 digits plus the suffix, all in one
            // transaction. Example: prefix "GS", id 42 and suffix "A" give "GS000000000000042A".
            // The final SELECT returns that number as column Nummer.
            AktuelleFehlermeldungen = new FehlerObjekt();
            /*Gutscheine erhalten eine IDENTITY Nummer, die aber beim Insert (TriggerType = Insert) als Nummer wieder überschrieben wird.
              Hierzu wird von der gerade aktuellen Identity Nummer der Id der Vorsatz und das Suffix gesetzt und der Gutschein mit der gesetzten Nummer erneut geupdated,
              damit der Trigger-Type auf "Update" bleibt.*/
            string sql = string.Format(
                            "{0}{1}{2}",
                            "BEGIN TRANSACTION;",
                            _SqlInsert,
                            @"
DECLARE @LastId INT = SCOPE_IDENTITY();
DECLARE @Nummer VARCHAR(100) = CONVERT(VARCHAR(100), @Vorsatz + CONVERT(VARCHAR(15), (SELECT RIGHT('000000000000000' + CONVERT(VARCHAR(15), @LastId), 15))) + @Suffix)
UPDATE dbo.guts SET guts_nummer = @Nummer WHERE guts_key_guts = @LastId;
SELECT @Nummer AS Nummer; COMMIT TRANSACTION;");

            // The insert parameters, plus @Suffix and @Vorsatz, which are used only by the number
            // rewrite.
            var parameterListe = _ErstelleParameterListeFuerSpeicherung(gutschein).ToList();
            parameterListe.Add(Abfragen.ErzeugeParameter("@Suffix", suffix));
            parameterListe.Add(Abfragen.ErzeugeParameter("@Vorsatz", gutschein.Vorsatz));

            var ergebnis = _AbfragenAusfuehrerExtended.ErmittleObjektAusStatement<Gutschein>(serverParameter,
                sql,
                parameterListe.ToArray(),
                CommandType.Text);

            // Errors here are logged, not thrown, and the number is still returned.
            if (AktuelleFehlermeldungen.HatFehler())
                ElvoNex.LogSchreiber.SchreibeLogEintrag(LogLevel.Error, AktuelleFehlermeldungen.ToString(), serverParameter.UserId, "IPOS");

            // First() throws if the statement returned no row.
            return ergebnis.First().Nummer;
        }
        /// <summary>
        /// Sperrt die übergeben Gutscheine.
        /// Erzeugt eine Ausnahme, wenn Fehler auftreten
        /// </summary>
        public void GutscheineSperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine)
        {
            // Locking and unlocking run the same save. The difference comes only from the status
            // and lock fields the caller has set, which the update statement writes.
            _AktualisiereGutscheinSperre(serverParameter, listeGutscheine);

            if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
            {
                throw new Exception(string.Format("Fehler beim Sperren der Gutscheine in GutscheinMapper - GutscheineSperren. {0}", AktuelleFehlermeldungen));
            }
        }
        /// <summary>
        /// Entsperrt die übergeben Gutscheine.
        /// Erzeugt eine Ausnahme, wenn Fehler auftreten
        /// </summary>
        public void GutscheineEntsperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine)
        {
            _AktualisiereGutscheinSperre(serverParameter, listeGutscheine);

            if (AktuelleFehlermeldungen != null && AktuelleFehlermeldungen.HatFehler())
            {
                throw new Exception(string.Format("Fehler beim Entsperren der Gutscheine in GutscheinMapper - GutscheineEntsperren. {0}", AktuelleFehlermeldungen));
            }
        }

        /// <summary>
        /// Resets the errors, then saves the list through the base SpeichereListe.
        /// </summary>
        private void _AktualisiereGutscheinSperre(ServerParameter serverParameter, IList<Gutschein> listeGutscheine)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
            SpeichereListe(serverParameter, listeGutscheine);
        }

        /// <summary>
        /// The expiry check runs first, so the status text reflects Abgelaufen when it applies.
        /// </summary>
        private static Gutschein _AktualisiereGutscheinFelder(Gutschein gutschein)
        {
            if (_IstGutscheinAbgelaufen(gutschein))
            {
                gutschein.GutscheinStatus = (byte)GutsStatusEnum.Abgelaufen;
            }

            // The resource key is the enum member name of the current status.
            gutschein.GutscheinStatusText = Resourcen.StaticsResourcen.Resourcen[((GutsStatusEnum)gutschein.GutscheinStatus).ToString()];
            gutschein.Vorsatz = _ErmittleGutscheinVorsatz(gutschein);
            return gutschein;
        }

        /// <summary>
        /// A voucher counts as expired only if GueltigBis is before today's date and its status is
        /// Erzeugt, Freigegeben or Teileingeloest. A null GueltigBis makes the lifted comparison
        /// false, so such a voucher never expires here. A GueltigBis of today at any time is not
        /// before today and so is not expired.
        /// </summary>
        private static bool _IstGutscheinAbgelaufen(Gutschein gutschein)
        {
            if (gutschein.GueltigBis <  DateTime.Now.Date)
            {
                return gutschein.GutscheinStatus == (byte?)GutsStatusEnum.Erzeugt 
                    || gutschein.GutscheinStatus == (byte?)GutsStatusEnum.Freigegeben 
                    || gutschein.GutscheinStatus == (byte?)GutsStatusEnum.Teileingeloest;
            }

            return false;
        }


        /// <summary>
        /// The prefix is everything before the first numeric character. "GS0042" gives "GS", "0042"
        /// gives "", and "GS" with no digit gives "".
        /// </summary>
        private static string _ErmittleGutscheinVorsatz(Gutschein gutschein)
        {
            try
            {
                var positionErsteNummer = gutschein.Nummer.ToList().FindIndex(char.IsNumber);
                return positionErsteNummer < 0 ? string.Empty : gutschein.Nummer.Substring(0, positionErsteNummer);
            }
            catch (Exception exc)
            {
                // A null Nummer makes ToList throw. That case returns an empty prefix without
                // logging; other failures are logged.
                if (string.IsNullOrWhiteSpace(gutschein.Nummer))
                {
                    return string.Empty;
                }

                LogSchreiber.SchreibeException(exc, "GutscheinMapper - ErmittleGutscheinVorsatz. Vorsatz konnte nicht ausgelesen werden.", "IPOS");
            }

            return string.Empty;
        }

        /// <summary>
        /// Replaces the placeholder with "TOP n " when n is greater than 0, for example "TOP 1000
        /// ". For 0 or a negative value it removes the placeholder, which leaves the row count
        /// unlimited.
        /// </summary>
        private string _ReplaceTopXSelectAlle(string sqlSelect, int anzahlSelectTopEintraege)
        {
            return sqlSelect.Replace("<<PlatzhalterSelectTopXEintraege>>", anzahlSelectTopEintraege > 0 ? "TOP " + anzahlSelectTopEintraege + " " : "");
        }

        /// <summary>
        /// Führt Daten aus dem DataReader in die übergebene Liste zusammen.
        /// </summary>
        protected override void _LiesDatenInListeAus(IDataReader reader, IList<Gutschein> ergebnisliste)
        {
            // Each row's voucher is built through the base helper. In export mode the row has
            // already been written to the file at that point.
            while (reader.Read())
            {
                Gutschein gutschein = ErzeugeUndAktualisiereDatenObjektAus(reader);

                // Nicht speichern wenn noch direkt in Datei geschrieben wird.
                if (!_SchreibeExportdateiDirekt)
                {
                    ergebnisliste.Add(gutschein);
                }
            }
        }

        /// <summary>
        /// Empty override: no key fields are checked before saving.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Gutschein element)
        {
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // 24 columns match 24 values. guts_key_guts is left to the identity.
            // @GutsBetragErstellt fills both guts_Betrag_erstellt and guts_startwert, so the start
            // value equals the created amount. The statement ends with ';' because the web-service
            // SQL appends further statements after it.
            _SqlInsert = @"
INSERT dbo.guts (guts_key_guta, guts_mandant, guts_nummer, guts_key_fili, guts_Kasse, guts_Status, guts_erzeugt, guts_gueltig_von, guts_gueltig_bis, guts_Betrag_erstellt, 
                 guts_fuer_verkauf, guts_erzeugt_von,guts_eingeloest_von_pers, guts_bemerkung, guts_editor, guts_Editdat, guts_startwert, guts_key_kast, guts_bonnr, 
                 guts_kassenbonnummer, guts_aktion, guts_verkauft_an, guts_verkauft, guts_nummer_erweitert) 
        VALUES (@GutsKeyGuta, 
                @GutsMandant, 
                @GutsNummer, 
                @GutsKeyFili, 
                @GutsKasse, 
                @GutsStatus, 
                @GutsErzeugt, 
                @GutsGueltigVon, 
                @GutsGueltigBis, 
                @GutsBetragErstellt, 
                @GutsFuerVerkauf, 
                @GutsErzeugtVon, 
                @GutsEingeloestVonPers, 
                @GutsBemerkung, 
                @GutsEditor, 
                @GutsEditdat, 
                @GutsBetragErstellt, 
                @GutsKeyKast, 
                @GutsBonnr, 
                @GutsKassenbonnummer, 
                @GutsAktion, 
                @GutsVerkauftAn, 
                @GutsVerkauft, 
                @GutsNummerErweitert);";
            

            // Writes the status, note, lock and action fields and nulls every receipt-related
            // column. The row is matched by client and voucher key.
            _SqlUpdate = @"
UPDATE dbo.guts
   SET guts_Status = @GutsStatus,
       guts_bemerkung = @GutsBemerkung,
       guts_gesperrt_von = @GutsGesperrtVon,
       guts_gesperrt = @GutsGesperrt,
       guts_aktion = @GutsAktion,
       guts_key_kast = null,
       guts_bonnr = null,
       guts_kassenbonnummer = null,
       guts_bonpos = null,
       guts_vkist_gesamt = null,
       guts_bon_key_fili = null,
       guts_bon_kasse = null,
       guts_bon_kunde = null,
       guts_bon_personal = null,
       guts_editor = @GutsEditor,
       guts_Editdat = @GutsEditdat
 WHERE guts_mandant = @GutsMandant
       AND guts_key_guts = @GutsKeyGuts";

            
            // The base select uses the plain customer columns.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterVerkauftAn, _PlatzhalterEingeloestVon);
        }

        protected string _DefiniereSqlSelectAlleStatement(string verkauftAn, string eingeloestVon)
        {
            return string.Format(@"
SELECT <<PlatzhalterSelectTopXEintraege>>
       guts_key_guts AS KeyGuts,
       guts_nummer AS Nummer,
       guts_key_fili AS KeyFili,
       guts_Kasse AS KassKasse,
       guts_erzeugt AS Erzeugt,
       guts_erzeugt_von AS ErzeugtVon,
       guts_Betrag_erstellt AS BetragErstellt,
       (guts_Betrag_erstellt - guts_betrag_eingeloest) AS RestBetrag,
       guta_bez AS GutscheinArtBezeichnung,
       guts_gueltig_von AS GueltigVon,
       guts_gueltig_bis AS GueltigBis,
       guts_Status AS GutscheinStatus,
       guts_verkauft AS Verkauft,
       guts_eingeloest AS Eingeloest,
       guts_betrag_eingeloest AS BetragEingeloest,
       guts_key_fili_eingeloest AS KeyFiliEingeloest, 
       guts_kasse_eingeloest AS KasseEingeloest,
       guts_gesperrt AS Gesperrt,
       guts_Bemerkung AS Bemerkung,
       benu1.benu_login AS ErzeugtVonText,
       benu2.benu_login AS GesperrtVonText,
       fili1.fili_fili AS Filiale,
       fili2.fili_fili AS FiliEingeloest,
       pers1.pers_kurz AS VerkauftVonPers,
       pers2.pers_kurz AS EingeloestVonPers,
       {0} AS VerkauftAn,
       {1} AS EingeloestVon,
       guts_nummer_erweitert AS NummerErweitert
  FROM dbo.guts
    LEFT JOIN dbo.guta       ON guta_mandant       = @Mandant 
                            AND guta_key_guta       = guts_key_guta
    LEFT JOIN dbo.kund kund1 ON kund1.kund_mandant = @Mandant 
                            AND kund1.kund_key_kund = guts_verkauft_an    
                            AND kund1.kund_key_kund <> 0
    LEFT JOIN dbo.kund kund2 ON kund2.kund_mandant = @Mandant 
                            AND kund2.kund_key_kund = guts_eingeloest_von 
                            AND kund2.kund_key_kund <> 0
    LEFT JOIN dbo.benu benu1 ON benu1.benu_userid  = guts_erzeugt_von
    LEFT JOIN dbo.benu benu2 ON benu2.benu_userid  = guts_gesperrt_von
    LEFT JOIN dbo.fili fili1 ON fili1.fili_mandant = @Mandant 
                            AND fili1.fili_key_fili = guts_key_fili
    LEFT JOIN dbo.fili fili2 ON fili2.fili_mandant = @Mandant 
                            AND fili2.fili_key_fili = guts_key_fili_eingeloest
    LEFT JOIN dbo.pers pers1 ON pers1.pers_mandant = @Mandant 
                            AND pers1.pers_key_pers = guts_verkauft_von_pers
    LEFT JOIN dbo.pers pers2 ON pers2.pers_mandant = @Mandant 
                            AND pers2.pers_key_pers = guts_eingeloest_von_pers
 WHERE guts_mandant = @Mandant
   <<PlatzhalterWhere>>
 ORDER BY guts_nummer ASC;",
                    verkauftAn,
                    eingeloestVon);
        }

        /// <summary>
        /// Deleting vouchers is not supported and always throws.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Gutschein element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Gutschein element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@GutsKeyGuts",                element.KeyGuts),
                Abfragen.ErzeugeParameter("@GutsKeyGuta",                element.GutscheinArt),
                Abfragen.ErzeugeParameter("@GutsMandant",                element.Mandant),
                Abfragen.ErzeugeParameter("@GutsNummer",                 element.Nummer),
                Abfragen.ErzeugeParameter("@GutsKeyFili",                element.KeyFili),
                Abfragen.ErzeugeParameter("@GutsKasse",                  element.KassKasse),
                Abfragen.ErzeugeParameter("@GutsStatus",                 element.GutscheinStatus),
                Abfragen.ErzeugeParameter("@GutsErzeugt",                element.Erzeugt),
                Abfragen.ErzeugeParameter("@GutsErzeugtVon",             element.ErzeugtVon),
                Abfragen.ErzeugeParameter("@GutsGueltigVon",             element.GueltigVon),
                Abfragen.ErzeugeParameter("@GutsGueltigBis",             element.GueltigBis),
                Abfragen.ErzeugeParameter("@GutsBetragErstellt",         element.BetragErstellt),
                Abfragen.ErzeugeParameter("@GutsEingeloestVonPers",      element.EingeloestVonPers),
                Abfragen.ErzeugeParameter("@GutsBemerkung",              element.Bemerkung),
                Abfragen.ErzeugeParameter("@GutsFuerVerkauf",            element.FuerVerkauf),
                Abfragen.ErzeugeParameter("@GutsVerkauftAn",             element.VerkauftAn),
                Abfragen.ErzeugeParameter("@GutsVerkauft",               element.Verkauft),
                Abfragen.ErzeugeParameter("@GutsGesperrt",               element.Gesperrt),
                Abfragen.ErzeugeParameter("@GutsGesperrtVon",            element.GesperrtVon),
                Abfragen.ErzeugeParameter("@GutsEditor",                 element.ErzeugtVon),
                Abfragen.ErzeugeParameter("@GutsEditdat",                DateTime.Now),
                Abfragen.ErzeugeParameter("@GutsKeyKast",                null),
                Abfragen.ErzeugeParameter("@GutsBonnr",                  null),
                Abfragen.ErzeugeParameter("@GutsKassenbonnummer",        null),
                Abfragen.ErzeugeParameter("@GutsAktion",                 element.Aktion),
                Abfragen.ErzeugeParameter("@GutsNummerErweitert",        element.NummerErweitert)
            };
        }
    }
}
