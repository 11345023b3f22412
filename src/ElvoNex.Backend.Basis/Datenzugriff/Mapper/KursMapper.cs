/*
 * Reads and writes exchange-rate rows of dbo.kurs for the base mapper and adds two currency-based
 * lookups. HoleKursZuWaehrung and HoleSaisonkurseZuWaehrungen turn their arguments into
 * Filterkriterium lists, which the inherited fetch methods apply to a chosen SQL text.
 * HoleSaisonkurseZuWaehrungen first stores its season key in _KeySaison. During the fetch,
 * _ErstelleParameterliste reads that field to bind @KeySaison and _AktualisiereDatenobjektAus
 * reads it to stamp each Kurs, so the key of the latest call stays in effect on this instance.
 * Save and delete bind parameters whose names match the INSERT, UPDATE and DELETE texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KursMapper : DatenMapper<Kurs>, IKursMapper
    {
        protected string _SqlSelectSaisonKurs;
        /// <summary>
        /// Season key of the latest HoleSaisonkurseZuWaehrungen call, 0 until one is made; it
        /// persists into later calls on the same instance.
        /// </summary>
        private int _KeySaison;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // For each mandant and currency pair, keeps only the rows whose kurs_abdatum is the
            // newest one not later than now. With two past rows for one pair only the newer
            // survives, a future-dated row is never picked, and kurs_kursart plays no part in the
            // pairing. _DefiniereGenerierteSqlStatements also assigns _SqlSelectAlle, so the text
            // in use is whichever of the two runs last.
            _SqlSelectAlle = @"
                SELECT * 
                  FROM dbo.kurs AS K1  with(nolock)
                 WHERE kurs_mandant = @Mandant 
                    AND kurs_abdatum = (SELECT MAX(kurs_abdatum) 
                                            FROM dbo.kurs AS K2 with(nolock)
                                        WHERE K2.kurs_mandant    = K1.kurs_mandant
                                            AND K2.kurs_waervon  = K1.kurs_waervon
                                            AND K2.kurs_waerin   = K1.kurs_waerin
                                            AND K2.kurs_abdatum <= GETDATE())";
            // Picks rows whose kurs_abdatum equals a season start. When season @KeySaison has
            // sais_jzkz 3, the start used is that of the season with sais_jzkz not 3 whose
            // sais_von to sais_bis range holds today; otherwise it is the start of season
            // @KeySaison itself. If no season matches, the CASE yields NULL and no row qualifies,
            // and each subquery must return at most one row or SQL Server raises an error.
            _SqlSelectSaisonKurs = @"
                SELECT * 
                    FROM dbo.kurs with(nolock)
                WHERE kurs_mandant = @Mandant 
                    AND kurs_abdatum = CASE WHEN 3 = (SELECT sais_jzkz FROM dbo.sais with(nolock) WHERE sais_mandant = kurs_mandant AND sais_key_saison = @KeySaison)
                                            THEN (SELECT sais_von FROM dbo.sais with(nolock) WHERE sais_mandant = kurs_mandant AND sais_jzkz <> 3 AND sais_von <= CONVERT(DATE, GETDATE()) AND sais_bis >= CONVERT(DATE, GETDATE()))
                                            ELSE (SELECT sais_von FROM dbo.sais with(nolock) WHERE sais_mandant = kurs_mandant AND sais_key_saison = @KeySaison)
                                       END
        ";
        }

        public System.Collections.ObjectModel.ObservableCollection<Kurs> HoleKursZuWaehrung(ServerParameter parameter, string hausWaehrung)
        {
            // Uses the inherited HoleAlleFuerFilter with the three criteria built below, so the
            // rates from the house currency that are valid today come back.
            return HoleAlleFuerFilter(parameter, _ErstelleFilterFuerKurse(hausWaehrung));
        }

        private IList<Filterkriterium> _ErstelleFilterFuerKurse(string hausWaehrung)
        {
            // The first criterion matches kurs_waervon to the house currency. kurs_abdatum <=
            // today together with ISNULL(kurs_bisdatum, GETDATE()) >= today keeps rates whose span
            // covers today, and a null kurs_bisdatum becomes the server's current time, so an
            // open-ended rate passes.
            IList<Filterkriterium> filterliste = new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "kurs_waervon",
                    Operator = Operator.Gleich,
                    Wert = hausWaehrung
                },
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "kurs_abdatum",
                    Operator = Operator.KleinerGleich,
                    Wert = DateTime.Today
                },
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "ISNULL(kurs_bisdatum, GETDATE())",
                    Operator = Operator.GroesserGleich,
                    Wert = DateTime.Today
                }
            };

            return filterliste;
        }

        public System.Collections.ObjectModel.ObservableCollection<Kurs> HoleSaisonkurseZuWaehrungen(ServerParameter parameter, IList<string> waehrungen, int keySaison)
        {
            // Set before the fetch, because the parameter list and the per-row update read it
            // while _HoleAlleFuerFilter runs.
            _KeySaison = keySaison;
            // A nonzero key selects the season-start query. Zero uses _SqlSelectAlle, narrowed by
            // the kurs_abdatum filter that _ErstelleFilterFuerSaisonkurse adds only for key 0.
            if(keySaison != 0)
            {
                return _HoleAlleFuerFilter(parameter, _ErstelleFilterFuerSaisonkurse(waehrungen, keySaison), _SqlSelectSaisonKurs);
            }
            else
            {
                return _HoleAlleFuerFilter(parameter, _ErstelleFilterFuerSaisonkurse(waehrungen, keySaison), _SqlSelectAlle);
            }
            
        }

        protected override Dictionary<string, object> _ErstelleParameterliste()
        {
            // Extends the base parameters; @KeySaison is added only for a positive key, and only
            // _SqlSelectSaisonKurs refers to it.
            var parameter = base._ErstelleParameterliste();
            if(_KeySaison > 0)  parameter.Add("@KeySaison", _KeySaison);
            return parameter;
        }

        private IList<Filterkriterium> _ErstelleFilterFuerSaisonkurse(IEnumerable<string> waehrungen, int keySaison)
        {
            // One quoted list serves both currency columns, so a rate returns only when its source
            // and target currency are both in the list: EUR and USD give EUR to USD, USD to EUR
            // and same-currency rows if stored.
            var selectWaehrungen = _ErstelleWaehrungsFilter(waehrungen);

            IList<Filterkriterium> filterliste = new List<Filterkriterium>()
            {
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "kurs_waervon",
                    Operator = Operator.SelectIn,
                    Wert = selectWaehrungen
                },
                new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "kurs_waerin",
                    Operator = Operator.SelectIn,
                    Wert = selectWaehrungen
                }
            };

            // Only the key-0 path limits kurs_abdatum to today or earlier, since the season query
            // already fixes kurs_abdatum to a season start.
            if (keySaison == 0)
            {
                filterliste.Add( new Filterkriterium()
                {
                    Filtertyp = Filtertyp.Selektion,
                    Tabellenfeld = "kurs_abdatum",
                    Operator = Operator.KleinerGleich,
                    Wert = DateTime.Today
                });
            }

            filterliste.Add(new Filterkriterium()
            {
                Filtertyp = Filtertyp.Selektion,
                Tabellenfeld = "ISNULL(kurs_bisdatum, GETDATE())",
                Operator = Operator.GroesserGleich,
                Wert = DateTime.Today
            });

            return filterliste; 
        }

        private string _ErstelleWaehrungsFilter(IEnumerable<string> waehrungen)
        {
            // At least one non-empty currency is required: with none the string stays empty, and
            // the Substring call below gets length -2 and throws ArgumentOutOfRangeException.
            string selectWaehrungen = string.Empty;

            // Null and empty entries are dropped and duplicates removed; each single quote is
            // doubled and each code is quoted with a trailing comma and space. EUR, empty, USD,
            // EUR yields 'EUR', 'USD', before trimming, and a code A'B becomes 'A''B'.
            selectWaehrungen = waehrungen.Where(w => !string.IsNullOrEmpty(w))
                                         .ToList()
                                         .Distinct()
                                         .Aggregate(selectWaehrungen, (current, waehrung) => current + "\'" + waehrung.Replace("\'", "\'\'") + "\', ");

            //Letztes Komma entfernen
            selectWaehrungen = selectWaehrungen.Substring(0, selectWaehrungen.Length - 2);

            return selectWaehrungen;
        }

        protected override Kurs _AktualisiereDatenobjektAus(IDataRecord datensatz, Kurs element)
        {
            // Every loaded Kurs gets the season key of the latest HoleSaisonkurseZuWaehrungen
            // call, or 0 if none has run on this instance; the record itself is not read.
            element.KeySaison = _KeySaison;

            return element;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SQL-Statements

            #region _SqlSelectAlle

            // Select Statement mit Fromliste aber ohne Where-Bedinungen
            _SqlSelectAlle = 
                @"SELECT * FROM dbo.kurs WHERE kurs_mandant = @Mandant";

            #endregion
            #region _SqlSelectKurzliste

            // Select Statement mit kleinerem Ergebnissatz
            _SqlSelectKurzliste = 
                @"SELECT * FROM dbo.kurs WHERE kurs_mandant = @Mandant";

            #endregion
            #region _SqlSelectEinen

            // Select Statement mit Fromliste und Where-Bedinung auf alle Schlüsselfelder.
            _SqlSelectEinen = 
                @"SELECT * FROM dbo.kurs WHERE kurs_mandant = @KursMandant   AND kurs_waervon = @KursWaervon   AND kurs_waerin = @KursWaerin   AND kurs_kursart = @KursKursart   AND kurs_abdatum = @KursAbdatum";

            #endregion
            #region _SqlDelete

            // Delete Statement mit Where-Bedinung auf alle Schlüsselfelder.
            _SqlDelete = 
                @"DELETE FROM dbo.kurs WHERE kurs_mandant = @KursMandant   AND kurs_waervon = @KursWaervon   AND kurs_waerin = @KursWaerin   AND kurs_kursart = @KursKursart   AND kurs_abdatum = @KursAbdatum";

            #endregion
            #region _SqlUpdate

            // Update Statement mit Where-Bedinung auf alle Schlüsselfelder und update aller änderbaren Felder.
            _SqlUpdate = 
                @" UPDATE dbo.kurs    SET kurs_bisdatum = @KursBisdatum,        kurs_kurs = @KursKurs,        kurs_editor = @KursEditor,        kurs_editdat = @KursEditdat WHERE kurs_mandant = @KursMandant   AND kurs_waervon = @KursWaervon   AND kurs_waerin = @KursWaerin   AND kurs_kursart = @KursKursart   AND kurs_abdatum = @KursAbdatum";

            #endregion
            #region _SqlInsert

            // Insert Statements mit allen Tabellenfeldern.
            _SqlInsert = 
                @"INSERT dbo.kurs (kurs_mandant, kurs_waervon, kurs_waerin, kurs_kursart,   kurs_abdatum, kurs_bisdatum, kurs_kurs, kurs_editor,   kurs_editdat) VALUES (@KursMandant, @KursWaervon, @KursWaerin, @KursKursart,   @KursAbdatum, @KursBisdatum, @KursKurs, @KursEditor,   @KursEditdat)";

            #endregion

            #endregion
        }


        #region Implementierung der speziellen Mapper-Eigenschaften und -Methoden

        /// <summary>
        /// Rejects a Kurs whose mandant or kursart is at or below zero or whose currency code is
        /// blank, throwing ArgumentException without a message; kurs_abdatum is not checked here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kurs element)
        {
            if (element.kurs_mandant <= 0 ||
                string.IsNullOrWhiteSpace(element.kurs_waervon) || 
                string.IsNullOrWhiteSpace(element.kurs_waerin) || 
                element.kurs_kursart <= 0)
            {
                // Alle Schlüsselfelder müssen gefüllt sein.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt eine Instanz vom Typ Kurs als Datenobjekt aus der Datenbankabfrage
        /// </summary>
        /// <param name="datensatz">Ein Ergebnissatz aus der Datenbank.</param>
        /// <returns>Eine Instanz von Kurs.</returns>
        public override Kurs ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads each column by name from the SELECT * row; kurs_bisdatum may be null, and the
            // object is marked Geladen.
            Kurs datenobjekt = new Kurs();

            datenobjekt.kurs_mandant = _ErmittleWert<byte>(datensatz, "kurs_mandant");
            datenobjekt.kurs_waervon = _ErmittleWert<string>(datensatz, "kurs_waervon");
            datenobjekt.kurs_waerin = _ErmittleWert<string>(datensatz, "kurs_waerin");
            datenobjekt.kurs_kursart = _ErmittleWert<byte>(datensatz, "kurs_kursart");
            datenobjekt.kurs_abdatum = _ErmittleWert<DateTime>(datensatz, "kurs_abdatum");
            datenobjekt.kurs_bisdatum = _ErmittleWert<DateTime?>(datensatz, "kurs_bisdatum");
            datenobjekt.kurs_kurs = _ErmittleWert<decimal>(datensatz, "kurs_kurs");
            datenobjekt.kurs_editor = _ErmittleWert<short>(datensatz, "kurs_editor");
            datenobjekt.kurs_editdat = _ErmittleWert<DateTime>(datensatz, "kurs_editdat");

            datenobjekt.Status = ElementStatus.Geladen;

            return datenobjekt;
        }

        /// <summary>
        /// Erstellt die Liste der zu verwendenden SQL-Parameter für das Speicher-Statement.
        /// </summary>
        /// <param name="element">Das zu speichernde Datenobjekt.</param>
        /// <returns>Eine Liste von SQL-Parmetern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kurs element)
        {
            // The same nine parameters feed _SqlInsert and _SqlUpdate. The update uses the five
            // key values only in its WHERE clause and changes kurs_bisdatum, kurs_kurs,
            // kurs_editor and kurs_editdat.
            IDataParameter[] parameterShema = new IDataParameter[] {
                Abfragen.ErzeugeParameter("@KursMandant", element.kurs_mandant),
                Abfragen.ErzeugeParameter("@KursWaervon", element.kurs_waervon),
                Abfragen.ErzeugeParameter("@KursWaerin", element.kurs_waerin),
                Abfragen.ErzeugeParameter("@KursKursart", element.kurs_kursart),
                Abfragen.ErzeugeParameter("@KursAbdatum", element.kurs_abdatum),
                Abfragen.ErzeugeParameter("@KursBisdatum", element.kurs_bisdatum),
                Abfragen.ErzeugeParameter("@KursKurs", element.kurs_kurs),
                Abfragen.ErzeugeParameter("@KursEditor", element.kurs_editor),
                Abfragen.ErzeugeParameter("@KursEditdat", element.kurs_editdat)
            };

            return parameterShema;
        }

        /// <summary>
        /// Erstellt die Liste der zu verwendenden SQL-Parameter für das Lösch-Statement.
        /// </summary>
        /// <param name="element">Das zu löschende Datenobjekt.</param>
        /// <returns>Eine Liste von SQL-Parmetern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kurs element)
        {
            // Binds only the five key columns, matching the WHERE clause of _SqlDelete.
            IDataParameter[] parameterShema = new IDataParameter[] {
                Abfragen.ErzeugeParameter("@KursMandant", element.kurs_mandant),
                Abfragen.ErzeugeParameter("@KursWaervon", element.kurs_waervon),
                Abfragen.ErzeugeParameter("@KursWaerin", element.kurs_waerin),
                Abfragen.ErzeugeParameter("@KursKursart", element.kurs_kursart),
                Abfragen.ErzeugeParameter("@KursAbdatum", element.kurs_abdatum)
            };

            return parameterShema;
        }

        /// <summary>
        /// Führt die Prüfungen auf dieses Mapper-Element durch und setzt
        /// die aktuellen Fehlermeldungen.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kurs element)
        {
            // AktuelleFehlermeldungen is replaced, not extended, by the result of
            // KursPruefung.Pruefe.
            KursPruefung pruefung = new KursPruefung();
            AktuelleFehlermeldungen = pruefung.Pruefe(element);
        }

        #endregion
    }
}
