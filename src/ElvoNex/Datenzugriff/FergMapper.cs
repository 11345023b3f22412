/*
 * Reads and writes the column definitions of result lists in dbo.ferg. Each row is one column of a
 * list, identified by client, list type, ferg_key_ferg and ferg_reihenfolge. Saving prepares the
 * whole list first: if the first element carries key -1, the list gets the next free key for the
 * client; otherwise the stored rows of that list type and key are deleted before the base class
 * writes the elements. The readers return either one summary row per stored definition or all
 * columns of one definition, and the TOR and Profitability columns can be left out.
 */
namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using GlobaleDefinitionen;

    public class FergMapper : DatenMapper<Ferg>, IFergMapper
    {
        /// <summary>
        /// Abfrage, um die Spaltendefinitionen zu holen
        /// </summary>
        private string _SqlHoleSpaltenDefinitionen;

        /// <summary>
        /// Abfrage, um den höchsten Schlüssel zu ermitteln
        /// </summary>
        private string _SqlMaxKeyFerg;

        /// <summary>
        /// Abfrage, um die Spaltendefinitionen zu einem Schlüssel zu holen
        /// </summary>
        private string _SqlHoleSpaltenDefinitionenZumKeyFerg;

        /// <summary>
        /// definiert die zusätzlichen Sql-Statements
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads one column, since each of its rows only shows that the client
            // has ferg data.
            this._SqlSelectKurzliste = "SELECT ferg_mandant FROM dbo.ferg WHERE ferg_mandant = @Mandant";
            // Turns all columns of one definition into one row per key and list type, and MIN
            // picks one label as the definition's display name. The placeholder takes the filter
            // criteria passed in by HoleFilterErgebnisDefinition.
            this._SqlHoleSpaltenDefinitionen = "SELECT DISTINCT ferg_key_ferg, ferg_listentyp, MIN(ferg_bezeichnung) ferg_bezeichnung FROM dbo.ferg <<PlatzhalterWhere>> GROUP BY ferg_key_ferg, ferg_listentyp ORDER BY ferg_bezeichnung";
            // ISNULL inside MAX counts rows without a key as 0, and
            // _ErmittleUndFuegeKeyFergInDieListeEin adds 1 to the result to get a new key.
            this._SqlMaxKeyFerg = "SELECT MAX(ISNULL(ferg_key_ferg, 0)) AS ferg_key_ferg FROM dbo.ferg WHERE ferg_mandant = @Mandant";
            // HolleAlleFuer may add an AND clause to this text for a single call, so the text must
            // end with a condition that such a clause can follow.
            this._SqlHoleSpaltenDefinitionenZumKeyFerg = "SELECT * FROM dbo.ferg WHERE ferg_mandant = @Mandant AND ferg_listentyp = @ListenTyp AND ferg_key_ferg = @KeyFerg";
        }

        /// <summary>
        /// speichert die Liste
        /// </summary>
        /// <param name="serverParameter">die Serverparameter</param>
        /// <param name="elemente">die zu speichernden Elemente</param>
        public override void SpeichereListe(ServerParameter serverParameter, IList<Ferg> elemente)
        {
            // A null or empty list is ignored: nothing is deleted, no key is given out and the
            // base save is not called.
            if (elemente == null || !elemente.Any())
            {
                return;
            }

            // The preparation must run before the base save, so that new elements carry their real
            // key and the old rows of an existing definition are gone before the elements are
            // written.
            this._BereiteDieListeAuf(serverParameter, elemente);
            base.SpeichereListe(serverParameter, elemente);
        }

        /// <summary>
        /// vergibt bei neuen Listen den Schlüssel, sonst wird die alte Definition gelöscht
        /// </summary>
        private void _BereiteDieListeAuf(ServerParameter serverParameter, IList<Ferg> elemente)
        {
            if (this._WurdeDieListeNeuangelegt(elemente))
            {
                this._ErmittleUndFuegeKeyFergInDieListeEin(serverParameter, elemente);
                return;
            }

            // An existing list is written as a whole, so all stored rows of its list type and key
            // are deleted first. Rows missing from elemente therefore disappear from the table.
            this.LoescheFilterErgebnisDefinition(serverParameter, elemente);
        }

        /// <summary>
        /// prüft, ob die Liste neu angelegt wurde
        /// </summary>
        private bool _WurdeDieListeNeuangelegt(IList<Ferg> elemente)
        {
            // Only the first element is checked, so the list is taken to share one key; for new
            // lists the key step below sets the same key in every element.
            if (elemente[0].ferg_key_ferg == -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ermittelt den nächsten Schlüssel und setzt ihn in allen Elementen
        /// </summary>
        private void _ErmittleUndFuegeKeyFergInDieListeEin(ServerParameter serverParameter, IEnumerable<Ferg> elemente)
        {
            // Runs the max query with the client from serverParameter; each returned row is mapped
            // through ErzeugeDatenObjektAus.
            var maximum = this._FuehreSqlStatementAus(serverParameter, this._SqlMaxKeyFerg);
            if (maximum == null || !maximum.Any())
            {
                // Without a result the elements keep key -1.
                return;
            }

            // Example: if the highest stored key is 7, every element of the new list gets 8.
            var neuerKey = maximum[0].ferg_key_ferg + 1;
            foreach (var element in elemente)
            {
                element.ferg_key_ferg = neuerKey;
            }
        }

        /// <summary>
        /// löscht die Definition der Ergebnisliste
        /// </summary>
        /// <param name="serverParameter">die Serverparameter</param>
        /// <param name="elemente">die Elemente der Definition</param>
        /// <returns>die aktuellen Fehlermeldungen</returns>
        public FehlerObjekt LoescheFilterErgebnisDefinition(ServerParameter serverParameter, IEnumerable<Ferg> elemente)
        {
            // Only the first element supplies the list type and key; the other elements are not
            // read.
            var erstes = elemente.FirstOrDefault();
            if (erstes == null)
            {
                // With nothing to delete, an empty error object is returned.
                return new FehlerObjekt();
            }

            // The two AND criteria narrow the client-wide _SqlDeleteFuerFilter down to the rows of
            // one definition.
            var filter = new List<Filterkriterium>
                             {
                                 new Filterkriterium
                                     {
                                         Filtertyp = Filtertyp.Und,
                                         Operator = Operator.Gleich,
                                         Tabellenfeld = "ferg_listentyp",
                                         Wert = erstes.ferg_listentyp
                                     },
                                 new Filterkriterium
                                     {
                                         Filtertyp = Filtertyp.Und,
                                         Operator = Operator.Gleich,
                                         Tabellenfeld = "ferg_key_ferg",
                                         Wert = erstes.ferg_key_ferg
                                     }
                             };
            this.LoescheFuerFilter(serverParameter, filter);
            // Returns the messages the mapper holds at this point, which
            // _SetzeAktuelleFehlermeldungenFuer sets from FergPruefung.
            return this.AktuelleFehlermeldungen;
        }

        /// <summary>
        /// holt die Definitionen der Ergebnislisten zu den Listentypen
        /// </summary>
        /// <param name="parameter">die Serverparameter</param>
        /// <param name="listenTyp">die Listentypen</param>
        public ObservableCollection<Ferg> HoleFilterErgebnisDefinition(ServerParameter parameter, List<string> listenTyp)
        {
            // Adds one OR criterion per list type, so definitions of any of the given types match;
            // an empty list adds no criterion.
            var filter = new List<Filterkriterium>();
            foreach (var typ in listenTyp)
            {
                filter.Add(new Filterkriterium
                               {
                                   Filtertyp = Filtertyp.Oder,
                                   Operator = Operator.Gleich,
                                   Tabellenfeld = "ferg_listentyp",
                                   Wert = typ
                               });
            }

            // Uses the grouping query, so the result has one summary row per key and list type,
            // not the single columns.
            return this._HoleAlleFuerFilter(parameter, filter, this._SqlHoleSpaltenDefinitionen);
        }

        /// <summary>
        /// holt alle Spaltendefinitionen zum Listentyp und Schlüssel
        /// </summary>
        /// <param name="parameter">die Serverparameter</param>
        /// <param name="listenTyp">der Listentyp</param>
        /// <param name="keyFerg">der Schlüssel</param>
        public ObservableCollection<Ferg> HolleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg)
        {
            // The SQL text is saved here because the exclusion below changes the field, which
            // belongs to the instance.
            var sqlOhneFilter = this._SqlHoleSpaltenDefinitionenZumKeyFerg;
            if (!parameter.IposNl)
            {
                // Without IposNl, the TOR and Profitability columns are left out of the result.
                this._FiltereTorUndProfFelderAus();
            }

            var parameterListe = new[]
                                     {
                                         this.Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                         this.Abfragen.ErzeugeParameter("@ListenTyp", listenTyp),
                                         this.Abfragen.ErzeugeParameter("@KeyFerg", keyFerg)
                                     };
            try
            {
                // Runs the current field text, with the exclusion if it was added, using client,
                // list type and key as parameters.
                return this._FuehreSqlStatementAus(parameter, parameterListe, this._SqlHoleSpaltenDefinitionenZumKeyFerg);
            }
            finally
            {
                // Restoring the text in finally stops the added clause from piling up over later
                // calls, even when the query throws.
                this._SqlHoleSpaltenDefinitionenZumKeyFerg = sqlOhneFilter;
            }
        }

        /// <summary>
        /// nimmt die Felder für TOR und Profitability aus der Abfrage heraus
        /// </summary>
        private void _FiltereTorUndProfFelderAus()
        {
            // Looks up the definitions whose resource keys are TOR and Profitability_kurz.
            var definitionen = new BLDefinitionen();
            var tor = definitionen.FirstOrDefault(x => x.Value.ResourceKey == "TOR");
            var prof = definitionen.FirstOrDefault(x => x.Value.ResourceKey == "Profitability_kurz");

            // A key of 0 together with no table counts as not found, and then the query stays as
            // it is.
            if (tor.Key == 0 && string.IsNullOrEmpty(tor.Value.Tabelle))
            {
                return;
            }

            // Both entries must be found, because the clause names both keys.
            if (prof.Key == 0 && string.IsNullOrEmpty(prof.Value.Tabelle))
            {
                return;
            }

            // Example: keys 12 and 15 add " AND ferg_listenreferenz NOT IN (12, 15)".
            this._SqlHoleSpaltenDefinitionenZumKeyFerg += string.Format(" AND ferg_listenreferenz NOT IN ({0}, {1})", tor.Key, prof.Key);
        }

        /// <summary>
        /// definiert die Sql-Statements, die generiert werden
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = "SELECT * FROM dbo.ferg WHERE ferg_mandant = @Mandant";
            // Select, delete and update each find one row by the composite key of client, key,
            // order and list type.
            this._SqlSelectEinen = "SELECT * FROM dbo.ferg "
                                   + "WHERE ferg_mandant = @FergMandant "
                                   + "  AND ferg_key_ferg = @FergKeyFerg "
                                   + "  AND ferg_reihenfolge = @FergReihenfolge "
                                   + "  AND ferg_listentyp = @FergListentyp";
            this._SqlDelete = "DELETE FROM dbo.ferg "
                              + "WHERE ferg_mandant = @FergMandant "
                              + "  AND ferg_key_ferg = @FergKeyFerg "
                              + "  AND ferg_reihenfolge = @FergReihenfolge "
                              + "  AND ferg_listentyp = @FergListentyp";
            // The update changes only the non-key columns; a different order or list type means a
            // different row.
            this._SqlUpdate = " UPDATE dbo.ferg "
                              + "   SET ferg_bezeichnung = @FergBezeichnung, "
                              + "       ferg_listenreferenz = @FergListenreferenz, "
                              + "       ferg_editor = @FergEditor, "
                              + "       ferg_editdat = @FergEditdat, "
                              + "       ferg_sichtbar = @FergSichtbar, "
                              + "       ferg_istpflichtfeld = @FergIstpflichtfeld, "
                              + "       ferg_bereich = @FergBereich "
                              + "WHERE ferg_mandant = @FergMandant "
                              + "  AND ferg_key_ferg = @FergKeyFerg "
                              + "  AND ferg_reihenfolge = @FergReihenfolge "
                              + "  AND ferg_listentyp = @FergListentyp";
            this._SqlInsert = "INSERT dbo.ferg (ferg_mandant, ferg_key_ferg, ferg_reihenfolge, ferg_listentyp, "
                              + "  ferg_bezeichnung, ferg_listenreferenz, ferg_editor, ferg_editdat, "
                              + "  ferg_sichtbar, ferg_istpflichtfeld, ferg_bereich) "
                              + "VALUES (@FergMandant, @FergKeyFerg, @FergReihenfolge, @FergListentyp, "
                              + "  @FergBezeichnung, @FergListenreferenz, @FergEditor, @FergEditdat, "
                              + "  @FergSichtbar, @FergIstpflichtfeld, @FergBereich)";
            // Without more criteria this would remove every row of the client;
            // LoescheFilterErgebnisDefinition always adds list type and key criteria.
            this._SqlDeleteFuerFilter = "DELETE FROM dbo.ferg WHERE ferg_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder
        /// </summary>
        /// <param name="element"></param>
        protected override void _PruefeSchluesselFelder(Ferg element)
        {
            // ferg_key_ferg is not checked here, so the key -1 of an unsaved new list passes; a
            // blank list type, or an order or client of 0, throws.
            if (element.ferg_mandant <= 0 || element.ferg_reihenfolge <= 0 || string.IsNullOrWhiteSpace(element.ferg_listentyp))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Hole die Daten aus dem IDataRecord
        /// </summary>
        /// <param name="datensatz"></param>
        /// <returns>Neues Ferg-Objekt</returns>
        public override Ferg ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var data = new Ferg();
            data.ferg_mandant = this._ErmittleWert<byte>(datensatz, "ferg_mandant");
            data.ferg_key_ferg = this._ErmittleWert<int>(datensatz, "ferg_key_ferg");
            data.ferg_reihenfolge = this._ErmittleWert<short>(datensatz, "ferg_reihenfolge");
            data.ferg_listentyp = this._ErmittleWert<string>(datensatz, "ferg_listentyp");
            data.ferg_bezeichnung = this._ErmittleWert<string>(datensatz, "ferg_bezeichnung");
            data.ferg_listenreferenz = this._ErmittleWert<short>(datensatz, "ferg_listenreferenz");
            data.ferg_editor = this._ErmittleWert<short>(datensatz, "ferg_editor");
            data.ferg_editdat = this._ErmittleWert<DateTime>(datensatz, "ferg_editdat");
            data.ferg_sichtbar = this._ErmittleWert<bool>(datensatz, "ferg_sichtbar");
            data.ferg_istpflichtfeld = this._ErmittleWert<bool>(datensatz, "ferg_istpflichtfeld");
            data.ferg_bereich = this._ErmittleWert<string>(datensatz, "ferg_bereich");
            // A row that was just read is marked as unchanged.
            data.Status = ElementStatus.Unveraendert;
            return data;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ferg element)
        {
            // These parameter names serve both _SqlInsert and _SqlUpdate.
            return new[]
                       {
                           this.Abfragen.ErzeugeParameter("@FergMandant", element.ferg_mandant),
                           this.Abfragen.ErzeugeParameter("@FergKeyFerg", element.ferg_key_ferg),
                           this.Abfragen.ErzeugeParameter("@FergReihenfolge", element.ferg_reihenfolge),
                           this.Abfragen.ErzeugeParameter("@FergListentyp", element.ferg_listentyp),
                           this.Abfragen.ErzeugeParameter("@FergBezeichnung", element.ferg_bezeichnung),
                           this.Abfragen.ErzeugeParameter("@FergListenreferenz", element.ferg_listenreferenz),
                           this.Abfragen.ErzeugeParameter("@FergEditor", element.ferg_editor),
                           this.Abfragen.ErzeugeParameter("@FergEditdat", element.ferg_editdat),
                           this.Abfragen.ErzeugeParameter("@FergSichtbar", element.ferg_sichtbar),
                           this.Abfragen.ErzeugeParameter("@FergIstpflichtfeld", element.ferg_istpflichtfeld),
                           this.Abfragen.ErzeugeParameter("@FergBereich", element.ferg_bereich)
                       };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ferg element)
        {
            // Only the four key columns are needed, matching _SqlDelete and _SqlSelectEinen.
            return new[]
                       {
                           this.Abfragen.ErzeugeParameter("@FergMandant", element.ferg_mandant),
                           this.Abfragen.ErzeugeParameter("@FergKeyFerg", element.ferg_key_ferg),
                           this.Abfragen.ErzeugeParameter("@FergReihenfolge", element.ferg_reihenfolge),
                           this.Abfragen.ErzeugeParameter("@FergListentyp", element.ferg_listentyp)
                       };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Ferg element)
        {
            // The check result is stored on the mapper, and LoescheFilterErgebnisDefinition
            // returns it.
            this.AktuelleFehlermeldungen = new FergPruefung().Pruefe(element);
        }
    }
}
