/*
 * Maps rows of dbo.pers to Pers objects and back for one mandant through the DatenMapper base.
 * Besides the generated statements keyed on mandant and pers_key_pers, it defines a search
 * statement, a short list, a query for the highest pers_pers, and a select that left-joins the
 * spra, prae, benu and fili tables to add their descriptive columns.
 * HoleAlleMitBezeichnungFuerFilter runs that joined select through the base filter path, and
 * _AktualisiereDatenobjektAus copies the joined columns onto the objects.
 * ErmittleMaxPersonalnummer aliases its aggregate as pers_pers, so the value arrives in that field
 * of the first result.
 */
using ElvoNex.Datenzugriff.Kern.Basis;
using ElvoNex.Datenzugriff.Kern.Datenbankabstraktion;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class PersMapper : DatenMapper<Pers>, IPersMapper
    {
        #region Felder
        /// <summary>
        /// Joined select text, used only by HoleAlleMitBezeichnungFuerFilter.
        /// </summary>
        private string _SqlSelectAlleMitBezeichnung;
        /// <summary>
        /// Aggregate query read by ErmittleMaxPersonalnummer.
        /// </summary>
        private string _SqlSelectMaxPersNr;
        #endregion

        #region Öffentliche Methoden
        public ObservableCollection<Pers> HoleAlleMitBezeichnungFuerFilter(ServerParameter  serverParameter,
                                                                           IList<Filterkriterium> filterkriterien)
        {
            // Passes the joined statement instead of the plain select-all, so results also carry
            // spra_bez, prae_bez and the other joined columns.
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleMitBezeichnung);
        }
        #endregion

        #region Protected Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // ISNULL counts a missing pers_pers as 0 inside MAX; for example, values 5, NULL and
            // 12 give 12. The alias lets the result be read as pers_pers.
            _SqlSelectMaxPersNr = @"SELECT MAX(ISNULL(pers_pers, 0)) AS pers_pers FROM dbo.pers WHERE pers_mandant = @Mandant";
            
            _SqlSelectKurzliste = @"SELECT pers_mandant FROM dbo.pers WHERE pers_mandant = @Mandant";
            
            // {0} is a format slot for the row limit and must be filled before the statement runs.
            // @SuchText is compared with pers_pers converted to text and with pers_kurz, so any
            // wildcards it holds apply to both. Matches are sorted by pers_kurz.
            _SqlSelectSuchergebnis = @"SELECT Top {0} * FROM dbo.pers WHERE pers_mandant= @Mandant AND (CONVERT(VARCHAR, pers_pers) LIKE @SuchText OR pers_kurz LIKE @SuchText) ORDER BY pers_kurz";
            
            // All four joins are LEFT joins, so a pers row without a matching spra, prae, benu or
            // fili row still appears, with NULLs in those columns. benu is joined on the user id
            // alone, without the mandant.
            _SqlSelectAlleMitBezeichnung = @"
SELECT spra_bez, prae_bez, prae_ab, prae_bis, benu_login, fili_fili, fili_kurz, pers.* 
  FROM dbo.pers
  LEFT JOIN dbo.spra ON spra_mandant = pers_mandant AND spra_spr = pers_spr
  LEFT JOIN dbo.prae ON prae_mandant = pers_mandant AND prae_praemie = pers_praemie
  LEFT JOIN dbo.benu ON benu_userid  = pers_userid
  LEFT JOIN dbo.fili ON fili_mandant = pers_mandant AND fili_key_fili = pers_key_fili
 WHERE pers_mandant = @Mandant
";
        }

        protected override Pers _AktualisiereDatenobjektAus(IDataRecord datensatz,
                                                            Pers        element)
        {
            // These columns exist only in the joined select. The nullable types accept the NULLs
            // that the left joins produce.
            element.spra_bez  = _ErmittleWert<string>(datensatz, "spra_bez");
            element.prae_bez  = _ErmittleWert<string>(datensatz, "prae_bez");
            element.prae_ab   = _ErmittleWert<DateTime?>(datensatz, "prae_ab");
            element.prae_bis  = _ErmittleWert<DateTime?>(datensatz, "prae_bis");
            element.benu_login = _ErmittleWert<string>(datensatz, "benu_login");
            element.fili_fili = _ErmittleWert<decimal?>(datensatz, "fili_fili");
            element.fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz");

            return element;
        }

        public decimal ErmittleMaxPersonalnummer(ServerParameter parameter)
        {
            // The single row of the aggregate comes back as a Pers whose pers_pers holds the
            // maximum.
            var ergebnis = _FuehreSqlStatementAus(parameter, _SqlSelectMaxPersNr);

            // Both a null and an empty result give 0, the same value ISNULL gives for missing
            // numbers.
            if (ergebnis == null || !ergebnis.Any())
                return 0;

            return ergebnis[0].pers_pers;
        }

        #endregion

        #region Generierter Code
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Mandant-scoped statements bind @Mandant; the key-based ones use @Pers-prefixed names
            // taken from the element.
            _SqlSelectAlle = @"SELECT * FROM dbo.pers WHERE pers_mandant = @Mandant";

            // pers_mandant and pers_key_pers form the key used here, in the delete and in the
            // update's WHERE clause.
            _SqlSelectEinen = @"SELECT * FROM dbo.pers WHERE pers_mandant = @PersMandant 
  AND pers_key_pers = @PersKeyPers";
            
            _SqlDelete = @"DELETE FROM dbo.pers WHERE pers_mandant = @PersMandant 
  AND pers_key_pers = @PersKeyPers";
            
            // Sets every non-key column, including pers_pers, so the number can change while the
            // key stays the same.
            _SqlUpdate = @" UPDATE dbo.pers
   SET pers_key_fili = @PersKeyFili,
       pers_spr = @PersSpr,
       pers_pers = @PersPers,
       pers_kurz = @PersKurz,
       pers_userid = @PersUserid,
       pers_geb = @PersGeb,
       pers_arbstd = @PersArbstd,
       pers_gehalt = @PersGehalt,
       pers_memo = @PersMemo,
       pers_eintr_datum = @PersEintrDatum,
       pers_austr_datum = @PersAustrDatum,
       pers_kassierer = @PersKassierer,
       pers_editor = @PersEditor,
       pers_editdat = @PersEditdat,
       pers_kostfaktor = @PersKostfaktor,
       pers_Anlagedatum = @PersAnlagedatum,
       pers_deleditor = @PersDeleditor,
       pers_deldat = @PersDeldat,
       pers_praemie = @PersPraemie,
       pers_praedat = @PersPraedat,
       pers_kr_bonstorno = @PersKrBonstorno,
       pers_kr_ekpreise = @PersKrEkpreise,
       pers_kr_EditAnmeldung = @PersKrEditAnmeldung,
       pers_kr_Gutschrift = @PersKrGutschrift,
       pers_kr_Tagesabschluss = @PersKrTagesabschluss,
       pers_kr_Passwort = @PersKrPasswort,
       pers_admin_absta = @PersAdminAbsta
 WHERE pers_mandant = @PersMandant 
  AND pers_key_pers = @PersKeyPers";
            
            // pers_key_pers is inserted from the element rather than generated by this statement,
            // so it must be set before saving.
            _SqlInsert = @"INSERT dbo.pers (pers_mandant, pers_key_pers, pers_key_fili, pers_spr, 
  pers_pers, pers_kurz, pers_userid, pers_geb, 
  pers_arbstd, pers_gehalt, pers_memo, pers_eintr_datum, 
  pers_austr_datum, pers_kassierer, pers_editor, pers_editdat, 
  pers_kostfaktor, pers_Anlagedatum, pers_deleditor, pers_deldat, 
  pers_praemie, pers_praedat, pers_kr_bonstorno, pers_kr_ekpreise, 
  pers_kr_EditAnmeldung, pers_kr_Gutschrift, pers_kr_Tagesabschluss, pers_kr_Passwort, 
  pers_admin_absta)
VALUES (@PersMandant, @PersKeyPers, @PersKeyFili, @PersSpr, 
  @PersPers, @PersKurz, @PersUserid, @PersGeb, 
  @PersArbstd, @PersGehalt, @PersMemo, @PersEintrDatum, 
  @PersAustrDatum, @PersKassierer, @PersEditor, @PersEditdat, 
  @PersKostfaktor, @PersAnlagedatum, @PersDeleditor, @PersDeldat, 
  @PersPraemie, @PersPraedat, @PersKrBonstorno, @PersKrEkpreise, 
  @PersKrEditAnmeldung, @PersKrGutschrift, @PersKrTagesabschluss, @PersKrPasswort, 
  @PersAdminAbsta)";
        }

        protected override void _PruefeSchluesselFelder(Pers element)
        {
            // Only the mandant is checked, so a zero pers_key_pers passes.
            if(element.pers_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Pers ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Pers();
            element.pers_mandant = _ErmittleWert<byte>(datensatz, "pers_mandant");
            element.pers_key_pers = _ErmittleWert<int>(datensatz, "pers_key_pers");
            element.pers_key_fili = _ErmittleWert<int?>(datensatz, "pers_key_fili");
            element.pers_spr = _ErmittleWert<string>(datensatz, "pers_spr");
            element.pers_pers = _ErmittleWert<decimal>(datensatz, "pers_pers");
            element.pers_kurz = _ErmittleWert<string>(datensatz, "pers_kurz");
            element.pers_userid = _ErmittleWert<short?>(datensatz, "pers_userid");
            element.pers_geb = _ErmittleWert<DateTime?>(datensatz, "pers_geb");
            element.pers_arbstd = _ErmittleWert<decimal?>(datensatz, "pers_arbstd");
            element.pers_gehalt = _ErmittleWert<decimal?>(datensatz, "pers_gehalt");
            element.pers_memo = _ErmittleWert<string>(datensatz, "pers_memo");
            element.pers_eintr_datum = _ErmittleWert<DateTime?>(datensatz, "pers_eintr_datum");
            element.pers_austr_datum = _ErmittleWert<DateTime?>(datensatz, "pers_austr_datum");
            element.pers_kassierer = _ErmittleWert<bool?>(datensatz, "pers_kassierer");
            element.pers_editor = _ErmittleWert<short>(datensatz, "pers_editor");
            element.pers_editdat = _ErmittleWert<DateTime>(datensatz, "pers_editdat");
            element.pers_kostfaktor = _ErmittleWert<decimal?>(datensatz, "pers_kostfaktor");
            // The column name uses a capital A, as in the SQL, while the property is lower case.
            element.pers_anlagedatum = _ErmittleWert<DateTime>(datensatz, "pers_Anlagedatum");
            element.pers_deleditor = _ErmittleWert<short?>(datensatz, "pers_deleditor");
            element.pers_deldat = _ErmittleWert<DateTime?>(datensatz, "pers_deldat");
            element.pers_praemie = _ErmittleWert<string>(datensatz, "pers_praemie");
            element.pers_praedat = _ErmittleWert<DateTime?>(datensatz, "pers_praedat");
            element.pers_kr_bonstorno = _ErmittleWert<bool?>(datensatz, "pers_kr_bonstorno");
            element.pers_kr_ekpreise = _ErmittleWert<bool?>(datensatz, "pers_kr_ekpreise");
            element.pers_kr_editanmeldung = _ErmittleWert<bool?>(datensatz, "pers_kr_EditAnmeldung");
            element.pers_kr_gutschrift = _ErmittleWert<bool?>(datensatz, "pers_kr_Gutschrift");
            element.pers_kr_tagesabschluss = _ErmittleWert<bool?>(datensatz, "pers_kr_Tagesabschluss");
            element.pers_kr_passwort = _ErmittleWert<string>(datensatz, "pers_kr_Passwort");
            element.pers_admin_absta = _ErmittleWert<bool?>(datensatz, "pers_admin_absta");
            // Marks the object as coming from the database rather than newly created.
            element.Status = ElementStatus.DatenAusDatenbankGeladen;

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Pers element)
        {
            // Holds 29 names that must match the placeholders in both _SqlInsert and _SqlUpdate.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@PersMandant", element.pers_mandant),
                       Abfragen.ErzeugeParameter("@PersKeyPers", element.pers_key_pers),
                       Abfragen.ErzeugeParameter("@PersKeyFili", element.pers_key_fili),
                       Abfragen.ErzeugeParameter("@PersSpr", element.pers_spr),
                       Abfragen.ErzeugeParameter("@PersPers", element.pers_pers),
                       Abfragen.ErzeugeParameter("@PersKurz", element.pers_kurz),
                       Abfragen.ErzeugeParameter("@PersUserid", element.pers_userid),
                       Abfragen.ErzeugeParameter("@PersGeb", element.pers_geb),
                       Abfragen.ErzeugeParameter("@PersArbstd", element.pers_arbstd),
                       Abfragen.ErzeugeParameter("@PersGehalt", element.pers_gehalt),
                       Abfragen.ErzeugeParameter("@PersMemo", element.pers_memo),
                       Abfragen.ErzeugeParameter("@PersEintrDatum", element.pers_eintr_datum),
                       Abfragen.ErzeugeParameter("@PersAustrDatum", element.pers_austr_datum),
                       Abfragen.ErzeugeParameter("@PersKassierer", element.pers_kassierer),
                       Abfragen.ErzeugeParameter("@PersEditor", element.pers_editor),
                       Abfragen.ErzeugeParameter("@PersEditdat", element.pers_editdat),
                       Abfragen.ErzeugeParameter("@PersKostfaktor", element.pers_kostfaktor),
                       Abfragen.ErzeugeParameter("@PersAnlagedatum", element.pers_anlagedatum),
                       Abfragen.ErzeugeParameter("@PersDeleditor", element.pers_deleditor),
                       Abfragen.ErzeugeParameter("@PersDeldat", element.pers_deldat),
                       Abfragen.ErzeugeParameter("@PersPraemie", element.pers_praemie),
                       Abfragen.ErzeugeParameter("@PersPraedat", element.pers_praedat),
                       Abfragen.ErzeugeParameter("@PersKrBonstorno", element.pers_kr_bonstorno),
                       Abfragen.ErzeugeParameter("@PersKrEkpreise", element.pers_kr_ekpreise),
                       Abfragen.ErzeugeParameter("@PersKrEditAnmeldung", element.pers_kr_editanmeldung),
                       Abfragen.ErzeugeParameter("@PersKrGutschrift", element.pers_kr_gutschrift),
                       Abfragen.ErzeugeParameter("@PersKrTagesabschluss", element.pers_kr_tagesabschluss),
                       Abfragen.ErzeugeParameter("@PersKrPasswort", element.pers_kr_passwort),
                       Abfragen.ErzeugeParameter("@PersAdminAbsta", element.pers_admin_absta),
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Pers element)
        {
            // Holds only the two key columns, matching _SqlDelete.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@PersMandant", element.pers_mandant),
                       Abfragen.ErzeugeParameter("@PersKeyPers", element.pers_key_pers),
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Pers element)
        {
            // Replaces the previous messages with a fresh PersPruefung result for this element.
            AktuelleFehlermeldungen = new PersPruefung().Pruefe(element);
        }

        #endregion
    }
}
