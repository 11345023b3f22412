/*
 * Maps rows of the akti table to Akti objects and back, and supplies the SQL text for every
 * operation on that table. The overrides fill the SQL fields, check keys, read a record into an
 * object and build parameter lists, all for use by the DatenMapper base class. ErzeugeNeueAktion
 * adds a second insert path. It picks the next akti_aktion number within one Mandant on the
 * server, inside a locked transaction, and returns that number. The statement for this is built
 * once from the generated insert in _DefiniereZusaetzlicheSqlStatements and is kept in
 * _SqlInsertMitMaxAktiAktion.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AktiMapper : DatenMapper<Akti>, IAktiMapper
    {
        /// <summary>
        /// Complete T-SQL batch built from _SqlInsert: it computes the next akti_aktion for the
        /// Mandant, inserts the row with that number and selects the number as its single result.
        /// It stays null until _DefiniereZusaetzlicheSqlStatements has run.
        /// </summary>
        private string _SqlInsertMitMaxAktiAktion;

        /// <summary>
        /// Reads _SqlInsert, so _DefiniereGenerierteSqlStatements must already have run. A null
        /// _SqlInsert would fail on Contains, and a text without the placeholder throws below.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste = @"SELECT akti_mandant FROM dbo.akti WHERE akti_mandant = @Mandant";
            // The rewrite below depends on the VALUES list holding the exact text "@AktiAktion,".
            // If the generated insert changes its spacing or column order, the numbered insert
            // could not be built, so this fails early with an exception.
            if (!_SqlInsert.Contains("@AktiAktion,"))
            {
                throw new Exception("AktiMapper - Statementfehler.");
            }

            // Only the VALUES list contains "@AktiAktion,", because the column list has the
            // unprefixed akti_aktion. The inserted key therefore comes from the server-side
            // variable, and the caller's akti_aktion is not used by this statement.
            var sqlInsertMitIsNullUnseremAktiAktionParameter = _SqlInsert.Replace("@AktiAktion,", "ISNULL (@Akti,1),");
            // For example, if the highest akti_aktion of Mandant 3 is 41, @Akti becomes 42, the
            // row is inserted with 42, and the final SELECT returns 42. For a Mandant with no
            // rows, MAX yields NULL and NULL+1 stays NULL, so ISNULL turns it into 1. UPDLOCK with
            // HOLDLOCK keeps the read range locked until COMMIT, so concurrent calls for the same
            // Mandant cannot read the same maximum. XACT_ABORT ON rolls the whole transaction back
            // on a runtime error.
            this._SqlInsertMitMaxAktiAktion = "SET XACT_ABORT ON\r\nDECLARE  @Akti int\r\nBEGIN TRAN\r\nSELECT @Akti = MAX(akti_aktion)+ 1 FROM dbo.akti WITH (UPDLOCK, HOLDLOCK) WHERE akti_mandant = @AktiMandant\r\n\r\n{0}\r\n\r\nCOMMIT TRAN\r\nSELECT (ISNULL (@Akti,1)) as akti_aktion";
            // The {0} placeholder is replaced by the rewritten insert. The generated insert
            // contains no braces, so string.Format leaves it otherwise unchanged.
            this._SqlInsertMitMaxAktiAktion = string.Format(_SqlInsertMitMaxAktiAktion, sqlInsertMitIsNullUnseremAktiAktionParameter);
        }

        /// <summary>
        /// Inserts akti as a new row and returns the akti_aktion number the server assigned. The
        /// akti object itself is not updated with that number, so the caller must take it from the
        /// return value.
        /// </summary>
        public int ErzeugeNeueAktion(ServerParameter serverParameter, Akti akti)
        {
            try
            {
                // Resets the error list so that only errors from this call remain visible after a
                // failure.
                this.AktuelleFehlermeldungen = new FehlerObjekt();
                var parameterListe    = this._ErstelleParameterListeFuerSpeicherung(akti);
                var ergebnis = this.Abfragen.ErmittleWertAusStatement(
                    serverParameter,
                    this._SqlInsertMitMaxAktiAktion,
                    parameterListe,
                    CommandType.Text);
                // The batch's single result is the selected akti_aktion. Convert.ToInt32 turns
                // that scalar into the returned int.
                var aktiAktion = Convert.ToInt32(ergebnis);
                return aktiAktion;
            }
            catch (Exception ex)
            {
                // The exception is logged and added to the error list, then rethrown unchanged, so
                // the caller still sees the failure.
                LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
                base._ErweitereAktuelleFehlermeldungenUm("Fehler 1000:\r\n" + ex.Message);
                throw;
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle   = @"SELECT * FROM dbo.akti WHERE akti_mandant = @Mandant";
            this._SqlSelectEinen  = @"SELECT * FROM dbo.akti WHERE akti_aktion = @AktiAktion   AND akti_mandant = @AktiMandant";
            this._SqlDelete       = @"DELETE FROM dbo.akti WHERE akti_aktion = @AktiAktion   AND akti_mandant = @AktiMandant";
            this._SqlUpdate       = @" UPDATE dbo.akti    SET akti_key_fili = @AktiKeyFili,        akti_bez = @AktiBez,        akti_ab = @AktiAb,        akti_bis = @AktiBis,        akti_memo = @AktiMemo,        akti_Aktionscode = @AktiAktionscode,        akti_ettyp = @AktiEttyp,        akti_Status = @AktiStatus,        akti_Where = @AktiWhere,        akti_Filialen = @AktiFilialen,        akti_editor = @AktiEditor,        akti_editdat = @AktiEditdat,        akti_Anlagedatum = @AktiAnlagedatum,        akti_Aendere_VKSoll = @AktiAendereVKSoll,        akti_seit_ArtAnlage = @AktiSeitArtAnlage,        akti_Redu_Art = @AktiReduArt,        akti_Redu_Wert = @AktiReduWert,        akti_rund = @AktiRund,        akti_abzug = @AktiAbzug,        akti_BuchStatus = @AktiBuchStatus,        akti_artikel_ohne_bestand = @AktiArtikelOhneBestand WHERE akti_aktion = @AktiAktion   AND akti_mandant = @AktiMandant";
            // The text "@AktiAktion," in this VALUES list is the anchor that
            // _DefiniereZusaetzlicheSqlStatements replaces. Keep it when editing this statement.
            this._SqlInsert       = @"INSERT dbo.akti (akti_aktion, akti_mandant, akti_key_fili, akti_bez,   akti_ab, akti_bis, akti_memo, akti_Aktionscode,   akti_ettyp, akti_Status, akti_Where, akti_Filialen,   akti_editor, akti_editdat, akti_Anlagedatum, akti_Aendere_VKSoll,   akti_seit_ArtAnlage, akti_Redu_Art, akti_Redu_Wert, akti_rund,   akti_abzug, akti_BuchStatus, akti_artikel_ohne_bestand) VALUES (@AktiAktion, @AktiMandant, @AktiKeyFili, @AktiBez,   @AktiAb, @AktiBis, @AktiMemo, @AktiAktionscode,   @AktiEttyp, @AktiStatus, @AktiWhere, @AktiFilialen,   @AktiEditor, @AktiEditdat, @AktiAnlagedatum, @AktiAendereVKSoll,   @AktiSeitArtAnlage, @AktiReduArt, @AktiReduWert, @AktiRund,   @AktiAbzug, @AktiBuchStatus, @AktiArtikelOhneBestand)";
            this._SqlDeleteFuerFilter = @"DELETE FROM dbo.akti WHERE akti_mandant = @Mandant";
        }

        /// <summary>
        /// akti_mandant is a byte, so this rejects only Mandant 0. akti_aktion is not checked here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Akti element)
        {
            if (element.akti_mandant <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// Column names differ in case from the properties, and each type argument matches the
        /// property's type, with nullable types used for nullable columns.
        /// </summary>
        public override Akti ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var akti = new Akti();
            akti.akti_aktion = base._ErmittleWert<int>(datensatz, "akti_aktion");
            akti.akti_mandant = base._ErmittleWert<byte>(datensatz, "akti_mandant");
            akti.akti_key_fili = base._ErmittleWert<int?>(datensatz, "akti_key_fili");
            akti.akti_bez = base._ErmittleWert<string>(datensatz, "akti_bez");
            akti.akti_ab = base._ErmittleWert<DateTime>(datensatz, "akti_ab");
            akti.akti_bis = base._ErmittleWert<DateTime?>(datensatz, "akti_bis");
            akti.akti_memo = base._ErmittleWert<string>(datensatz, "akti_memo");
            akti.akti_aktionscode = base._ErmittleWert<int?>(datensatz, "akti_Aktionscode");
            akti.akti_ettyp = base._ErmittleWert<string>(datensatz, "akti_ettyp");
            akti.akti_status = base._ErmittleWert<byte>(datensatz, "akti_Status");
            akti.akti_where = base._ErmittleWert<string>(datensatz, "akti_Where");
            akti.akti_filialen = base._ErmittleWert<string>(datensatz, "akti_Filialen");
            akti.akti_editor = base._ErmittleWert<short>(datensatz, "akti_editor");
            akti.akti_editdat = base._ErmittleWert<DateTime>(datensatz, "akti_editdat");
            akti.akti_anlagedatum = base._ErmittleWert<DateTime>(datensatz, "akti_Anlagedatum");
            akti.akti_aendere_vksoll = base._ErmittleWert<bool?>(datensatz, "akti_Aendere_VKSoll");
            akti.akti_seit_artanlage = base._ErmittleWert<bool?>(datensatz, "akti_seit_ArtAnlage");
            akti.akti_redu_art = base._ErmittleWert<byte>(datensatz, "akti_Redu_Art");
            akti.akti_redu_wert = base._ErmittleWert<decimal>(datensatz, "akti_Redu_Wert");
            akti.akti_rund = base._ErmittleWert<byte?>(datensatz, "akti_rund");
            akti.akti_abzug = base._ErmittleWert<decimal?>(datensatz, "akti_abzug");
            akti.akti_buchstatus = base._ErmittleWert<byte>(datensatz, "akti_BuchStatus");
            akti.akti_artikel_ohne_bestand = base._ErmittleWert<bool>(datensatz, "akti_artikel_ohne_bestand");
            // Marks the object as matching its stored row.
            akti.Status = ElementStatus.Aktuell;
            return akti;
        }

        /// <summary>
        /// One list serves both _SqlInsert and _SqlUpdate, which use the same names. Every
        /// placeholder in either statement must appear here.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akti element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@AktiAktion", element.akti_aktion),
                Abfragen.ErzeugeParameter("@AktiMandant", element.akti_mandant),
                Abfragen.ErzeugeParameter("@AktiKeyFili", element.akti_key_fili),
                Abfragen.ErzeugeParameter("@AktiBez", element.akti_bez),
                Abfragen.ErzeugeParameter("@AktiAb", element.akti_ab),
                Abfragen.ErzeugeParameter("@AktiBis", element.akti_bis),
                Abfragen.ErzeugeParameter("@AktiMemo", element.akti_memo),
                Abfragen.ErzeugeParameter("@AktiAktionscode", element.akti_aktionscode),
                Abfragen.ErzeugeParameter("@AktiEttyp", element.akti_ettyp),
                Abfragen.ErzeugeParameter("@AktiStatus", element.akti_status),
                Abfragen.ErzeugeParameter("@AktiWhere", element.akti_where),
                Abfragen.ErzeugeParameter("@AktiFilialen", element.akti_filialen),
                Abfragen.ErzeugeParameter("@AktiEditor", element.akti_editor),
                Abfragen.ErzeugeParameter("@AktiEditdat", element.akti_editdat),
                Abfragen.ErzeugeParameter("@AktiAnlagedatum", element.akti_anlagedatum),
                Abfragen.ErzeugeParameter("@AktiAendereVKSoll", element.akti_aendere_vksoll),
                Abfragen.ErzeugeParameter("@AktiSeitArtAnlage", element.akti_seit_artanlage),
                Abfragen.ErzeugeParameter("@AktiReduArt", element.akti_redu_art),
                Abfragen.ErzeugeParameter("@AktiReduWert", element.akti_redu_wert),
                Abfragen.ErzeugeParameter("@AktiRund", element.akti_rund),
                Abfragen.ErzeugeParameter("@AktiAbzug", element.akti_abzug),
                Abfragen.ErzeugeParameter("@AktiBuchStatus", element.akti_buchstatus),
                Abfragen.ErzeugeParameter("@AktiArtikelOhneBestand", element.akti_artikel_ohne_bestand)
            };
        }

        /// <summary>
        /// Holds only the two key columns used in the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akti element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@AktiAktion", element.akti_aktion),
                Abfragen.ErzeugeParameter("@AktiMandant", element.akti_mandant)
            };
        }

        /// <summary>
        /// Replaces the current error list with the result of AktiPruefung for this element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Akti element)
        {
            this.AktuelleFehlermeldungen = new AktiPruefung().Pruefe(element);
        }
    }
}
