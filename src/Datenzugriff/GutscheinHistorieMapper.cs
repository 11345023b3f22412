/*
 * Reads voucher history rows from dbo.guth, joined with voucher type, customer, user, branch and
 * staff tables. For each row it derives a display action, its text and a number prefix. The list
 * path caps results at 1000 rows. The export path removes the cap and sets
 * _SchreibeExportdateiDirekt, so each row is written to the CSV writer as ErzeugeDatenObjektAus
 * builds it, and _LiesDatenInListeAus leaves the result list empty. The flag is instance state
 * shared by both paths, so a list load on the same instance while an export runs would return no
 * rows.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Resourcen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinHistorieMapper : DatenMapper<GutscheinHistorie>, IGutscheinHistorieMapper
    {
        /// <summary>
        /// True only between the flag changes in ErmittelUndSchreibeDaten; while set, rows go to
        /// the export file instead of the result list.
        /// </summary>
        private bool _SchreibeExportdateiDirekt;
        private readonly IGutscheinHistorieExportSchreiber _GutscheinHistorieExportSchreiber;

        /// <summary>
        /// Plain customer column for the {0} slot of the select-all; the encrypted subclass passes
        /// a decrypting expression instead.
        /// </summary>
        private const string _PlatzhalterKunde = "kund1.kund_kurz";

        public GutscheinHistorieMapper()
            : this(new GutscheinHistorieExportSchreiber())
        { }

        public GutscheinHistorieMapper(IGutscheinHistorieExportSchreiber gutscheinHistorieExportSchreiber)
        {
            _GutscheinHistorieExportSchreiber = gutscheinHistorieExportSchreiber;
        }

        public override ObservableCollection<GutscheinHistorie> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // The placeholder becomes "TOP 1000 ", so the list holds at most the first 1000 rows
            // in ORDER BY order.
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _ReplaceTopXSelectAlle(1000));
        }

        public FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei)
        {
            // The order matters: the file is prepared and the header written before the flag is
            // set, so every row read during the query lands after the header.
            _GutscheinHistorieExportSchreiber.BereiteCsvExportVor(datei);
            _GutscheinHistorieExportSchreiber.SchreibeDateikopf();
            _SchreibeExportdateiDirekt = true;

            // A count of 0 removes the TOP clause, so the export covers every matching row; the
            // returned collection is not used because rows are written as they are read.
            _HoleAlleFuerFilter(serverParameter, filter, _ReplaceTopXSelectAlle(0));

            _SchreibeExportdateiDirekt = false;
            // After the flag is cleared, the writer writes the remaining lines to the export file.
            _GutscheinHistorieExportSchreiber.SchreibeVorhandeneRestzeilen();

            // Returns whatever the mapper's current error list holds after the query.
            return AktuelleFehlermeldungen;
        }

        public override GutscheinHistorie ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each name must match an alias in _DefiniereSqlSelectAlleStatement; the nullable
            // types are used for values that may be missing.
            GutscheinHistorie gutschein = new GutscheinHistorie
                                              {
                                                  Aktion = _ErmittleWert<byte>(datensatz, "Aktion"),
                                                  Vorsatz = _ErmittleWert<string>(datensatz, "Vorsatz"),
                                                  Nummer = _ErmittleWert<string>(datensatz, "Nummer"),
                                                  GutscheinArtBezeichnung = _ErmittleWert<string>(datensatz, "GutscheinArtBezeichnung"),
                                                  GueltigVon = _ErmittleWert<DateTime?>(datensatz, "GueltigVon"),
                                                  GueltigBis = _ErmittleWert<DateTime?>(datensatz, "GueltigBis"),
                                                  Buchungsdatum = _ErmittleWert<DateTime>(datensatz, "Buchungsdatum"),
                                                  KeyFili = _ErmittleWert<int>(datensatz, "KeyFili"),
                                                  Filiale = _ErmittleWert<decimal>(datensatz, "Filiale"),
                                                  Kasse = _ErmittleWert<byte>(datensatz, "Kasse"),
                                                  Kassenbonnummer = _ErmittleWert<string>(datensatz, "Kassenbonnummer"),
                                                  KeyKast = _ErmittleWert<int?>(datensatz, "KeyKast"),
                                                  Bonnr = _ErmittleWert<int?>(datensatz, "Bonnr"),
                                                  BetragErstellt = _ErmittleWert<decimal>(datensatz, "BetragErstellt"),
                                                  Startwert = _ErmittleWert<decimal>(datensatz, "Startwert"),
                                                  RestBetrag = _ErmittleWert<decimal>(datensatz, "RestBetrag"),
                                                  GutscheinStatus = _ErmittleWert<byte>(datensatz, "GutscheinStatus"),
                                                  Verkauft = _ErmittleWert<DateTime?>(datensatz, "Verkauft"),
                                                  Eingeloest = _ErmittleWert<DateTime?>(datensatz, "Eingeloest"),
                                                  Kunde = _ErmittleWert<string>(datensatz, "Kunde"),
                                                  Personal = _ErmittleWert<string>(datensatz, "Personal"),
                                                  Benutzer = _ErmittleWert<string>(datensatz, "Benutzer"),
                                                  Gesperrt = _ErmittleWert<DateTime?>(datensatz, "Gesperrt"),
                                                  Bonposition = _ErmittleWert<int?>(datensatz, "Bonposition"),
                                                  VkIstGesamt = _ErmittleWert<decimal?>(datensatz, "VkIstGesamt"),
                                                  Bemerkung = _ErmittleWert<string>(datensatz, "Bemerkung")
                                              };
            // Aktion, AktionText and Vorsatz are derived before the row is written, so the export
            // holds the derived action, not the raw guth_aktion.
            gutschein = _AktualisiereGutscheinFelder(gutschein);

            if (_SchreibeExportdateiDirekt)
            {
                _GutscheinHistorieExportSchreiber.SchreibeCsvZeile(gutschein);
            }

            return gutschein;
        }

        private static GutscheinHistorie _AktualisiereGutscheinFelder(GutscheinHistorie gutschein)
        {
            _SetzeGutscheinAktion(gutschein);
            // The enum member name of the derived action is the resource key, so Gesperrt looks up
            // the text stored under "Gesperrt".
            gutschein.AktionText = StaticsResourcen.Resourcen[((GutscheinAktionStatusEnum)gutschein.Aktion).ToString()];
            gutschein.Vorsatz = _ErmittleGutscheinVorsatz(gutschein);
            return gutschein;
        }

        /// <summary>
        /// Rules are checked in order and the first match wins. A Gesperrt date overrides
        /// everything, and VerkaufsstornoErwirkt is kept next. Status GesperrtMitAuszahlung or
        /// AktiverVerkauf then maps to its own action, even for a Verkauf, before
        /// EinlösungStorniert and Verkauf are kept. Example: Aktion Verkauf with status
        /// AktiverVerkauf and no lock becomes GesperrtAberAktiveVerkauft.
        /// </summary>
        private static void _SetzeGutscheinAktion(GutscheinHistorie gutschein)
        {
            if (gutschein.Gesperrt.HasValue)
            {
                gutschein.Aktion = (byte)GutscheinAktionStatusEnum.Gesperrt;
                return;
            }
            if (gutschein.Aktion == (byte)GutscheinAktionStatusEnum.VerkaufsstornoErwirkt)
            {
                return;
            }
            if (gutschein.GutscheinStatus == (byte)GutscheinStatusEnummerator.GesperrtMitAuszahlung)
            {
                gutschein.Aktion = (byte)GutscheinAktionStatusEnum.GesperrtMitAuszahlung;
                return;
            }
            if (gutschein.GutscheinStatus == (byte)GutscheinStatusEnummerator.AktiverVerkauf)
            {
                gutschein.Aktion = (byte)GutscheinAktionStatusEnum.GesperrtAberAktiveVerkauft;
                return;
            }
            if (gutschein.Aktion == (byte)GutscheinAktionStatusEnum.EinlösungStorniert)
            {
                return;
            }
            if (gutschein.Aktion == (byte)GutscheinAktionStatusEnum.Verkauf)
            {
                return;
            }
            // A missing VkIstGesamt counts as 0. A Verkaufsstorno without an amount therefore
            // passes this check and the negative check, and ends as Unbekant.
            if (gutschein.Aktion == (byte)GutscheinAktionStatusEnum.Verkaufsstorno && (gutschein.VkIstGesamt ?? 0) > 0)
            {
                gutschein.Aktion = (byte)GutscheinAktionStatusEnum.Verkauf;
                return;
            }
            // Any negative amount counts as a redemption, whatever the stored action was; for
            // example, -20 gives Einloesung.
            if ((gutschein.VkIstGesamt ?? 0) < 0)
            {
                gutschein.Aktion = (byte)GutscheinAktionStatusEnum.Einloesung;
                return;
            }
            if (gutschein.GutscheinStatus == (byte)GutscheinStatusEnummerator.Verkauft
                || gutschein.GutscheinStatus == (byte)GutscheinStatusEnummerator.Eingelöst)
            {
                // The same value is assigned again; the branch only keeps AendereGutschein for
                // status Verkauft or Eingelöst from falling through to Unbekant.
                if (gutschein.Aktion == (byte)GutscheinAktionStatusEnum.AendereGutschein)
                {
                    gutschein.Aktion = (byte)GutscheinAktionStatusEnum.AendereGutschein;
                    return;
                }
            }
            gutschein.Aktion = (byte)GutscheinAktionStatusEnum.Unbekant;
        }

        private static string _ErmittleGutscheinVorsatz(GutscheinHistorie gutschein)
        {
            try
            {
                // The prefix is everything before the first digit: "AB123" gives "AB" and "123"
                // gives "". A number with no digit gives index -1 and so "". char.IsNumber also
                // counts non-ASCII numerals.
                var index = gutschein.Nummer.ToList().FindIndex(char.IsNumber);

                return index < 0 ? "" : gutschein.Nummer.Substring(0, index);
            }
            catch (Exception e)
            {
                // A null Nummer makes ToList throw; that case returns "" without logging, while
                // other failures are logged before "" is returned.
                if (string.IsNullOrWhiteSpace(gutschein.Nummer)) return "";
                LogSchreiber.SchreibeException(e,
                    "GutscheinHistorieMapper - ErmittleGutscheinVorsatz. Vorsatz konnte nicht ausgelesen werden.", "IPOS");
            }

            return "";
        }

        private string _ReplaceTopXSelectAlle(int anzahlSelectTopEintraege)
        {
            // For example, 1000 gives "SELECT TOP 1000 guth_nummer…", while 0 or a negative count
            // gives "SELECT guth_nummer…"; the where placeholder is left untouched here.
            return _SqlSelectAlle.Replace("<<PlatzhalterSelectTopXEintraege>>", anzahlSelectTopEintraege > 0 ? $"TOP {anzahlSelectTopEintraege} " : "");
        }

        protected override void _LiesDatenInListeAus(IDataReader reader, IList<GutscheinHistorie> ergebnisliste)
        {
            while (reader.Read())
            {
                // Every row is still read and built in export mode; only adding it to the list is
                // skipped, so the list does not grow with the export.
                GutscheinHistorie gutschein = ErzeugeUndAktualisiereDatenObjektAus(reader);

                if (!_SchreibeExportdateiDirekt)
                {
                    ergebnisliste.Add(gutschein);
                }
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Only the select-all is defined here, with the plain customer column in its {0} slot.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterKunde);
        }

        protected string _DefiniereSqlSelectAlleStatement(string kunde)
        {
            // {0} is the only format placeholder, and the <<…>> markers are plain text replaced
            // later. Kasse and the branch key fall back from the receipt values to the voucher's
            // own. RestBetrag is created minus redeemed, so 50 and 20 give 30. The customer and
            // user joins skip key 0. The ordering groups each voucher's entries by edit date and
            // status.
            return string.Format(@"SELECT <<PlatzhalterSelectTopXEintraege>>
                guth_nummer AS Nummer,
                guth_bon_key_fili AS KeyFili,
                ISNULL(guth_bon_kasse, guth_Kasse) AS Kasse,
                guth_key_kast AS KeyKast,
                guth_bonnr AS Bonnr,
                guth_Betrag_erstellt AS BetragErstellt,
                guth_startwert AS Startwert,
                (guth_Betrag_erstellt - guth_betrag_eingeloest) AS RestBetrag,
                guta_bez AS GutscheinArtBezeichnung,
                guth_gueltig_von AS GueltigVon,
                guth_gueltig_bis AS GueltigBis,
                guth_verkauft AS Verkauft,
                guth_Status AS GutscheinStatus,
                guth_eingeloest AS Eingeloest,
                guth_gesperrt AS Gesperrt,
                guth_aktion AS Aktion,
                guth_kassenbonnummer AS Kassenbonnummer,
                guth_Editdat AS Buchungsdatum,
				guth_bonpos AS Bonposition,
				guth_vkist_gesamt AS VkIstGesamt,
				guth_Bemerkung AS Bemerkung,
                benu1.benu_login AS Benutzer,
                fili1.fili_fili AS Filiale,
                pers1.pers_kurz AS Personal,
                {0} AS Kunde
                FROM dbo.guth
                LEFT JOIN dbo.guta       ON guta_mandant       = @Mandant AND guta_key_guta       = guth_key_guta
                LEFT JOIN dbo.kund kund1 ON kund1.kund_mandant = @Mandant AND kund1.kund_key_kund = guth_bon_kunde  AND kund1.kund_key_kund <> 0
                LEFT JOIN dbo.benu benu1 ON benu1.benu_userid  = guth_editor AND guth_editor <> 0
                LEFT JOIN dbo.fili fili1 ON fili1.fili_mandant = @Mandant AND fili1.fili_key_fili = ISNULL(guth_bon_key_fili, guth_key_fili)
                LEFT JOIN dbo.pers pers1 ON pers1.pers_mandant = @Mandant AND pers1.pers_key_pers = guth_bon_personal
                WHERE guth_mandant = @Mandant
                <<PlatzhalterWhere>>
                ORDER BY guth_nummer, guth_editdat, guth_Status", kunde);
        }

        /// <summary>
        /// No key check is made for history rows.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GutscheinHistorie element)
        { }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GutscheinHistorie element)
        {
            throw new NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GutscheinHistorie element)
        {
            throw new NotImplementedException();
        }
    }
}
