/*
 * Maps rows of table dbo.akvk to Akvk objects and back for the generic data mapper it derives
 * from. The two statement hooks fill the inherited SQL fields and one private supplier query.
 * HoleAlleFuerLieferanten runs that query with a mandant and a supplier key. Saving binds all
 * twelve columns through one parameter list, while deletion binds only the two key columns. Checks
 * combine the mandant test with the messages of an AkvkPruefung validator.
 */
using System;
using System.Data;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkvkMapper : DatenMapper<Akvk>, IAkvkMapper
    {
        /// <summary>
        /// Query used by HoleAlleFuerLieferanten. It is assigned in
        /// _DefiniereZusaetzlicheSqlStatements and stays null until that hook has run.
        /// </summary>
        private string _SqlSelectAlleFuerLieferanten;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT akvk_mandant FROM dbo.akvk WHERE akvk_mandant = @Mandant";
            // Returns the mandant's rows for the given supplier together with rows whose supplier
            // key is 0. It keeps only rows with akvk_bis_ek above 0 and skips rows that carry a
            // deletion date. Example: @KeyLief 17 yields rows with akvk_key_lief 17 or 0, but not
            // 23.
            _SqlSelectAlleFuerLieferanten = @"SELECT * 
                                                FROM dbo.akvk 
                                               WHERE akvk_mandant = @Mandant 
                                                 AND (akvk_key_lief = @KeyLief 
                                                   OR akvk_key_lief = 0)
                                                 AND akvk_bis_ek > 0 
                                                 AND akvk_deldat IS NULL";
        }

        public IList<Akvk> HoleAlleFuerLieferanten(ServerParameter parameter, int keyLief)
        {
            // Binds @Mandant from the server parameters plus the supplier key. It then runs the
            // private query through the inherited executor, whose result is returned as the list.
            IDataParameter[] paras = _ErstelleParameter(parameter, keyLief);

            return _FuehreSqlStatementAus(parameter, paras, _SqlSelectAlleFuerLieferanten);
        }

        private IDataParameter[] _ErstelleParameter(ServerParameter serverParameter, int keyLief)
        {
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), Abfragen.ErzeugeParameter("@keyLief", keyLief) };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Lists only rows without a deletion date. _SqlSelectEinen below reads a row by its
            // key whether or not it is marked deleted.
            _SqlSelectAlle = "SELECT * FROM dbo.akvk WHERE akvk_mandant = @Mandant AND akvk_deldat IS NULL";
            _SqlSelectEinen = @"SELECT * FROM akvk WHERE akvk_mandant = @AkvkMandant   AND akvk_key_akvk = @AkvkKeyAkvk";
            _SqlDelete = @"DELETE FROM akvk WHERE akvk_mandant = @AkvkMandant   AND akvk_key_akvk = @AkvkKeyAkvk";
            // Both key columns sit in the WHERE clause and are never changed. Every other column
            // is overwritten from the element, including the deletion date and deletion editor.
            _SqlUpdate = @" UPDATE akvk    SET akvk_key_lief = @AkvkKeyLief,        akvk_warengrp = @AkvkWarengrp,        akvk_bis_ek = @AkvkBisEk,        akvk_kalkulation = @AkvkKalkulation,        akvk_multiplikator = @AkvkMultiplikator,        akvk_zugabe = @AkvkZugabe,        akvk_editor = @AkvkEditor,        akvk_editdat = @AkvkEditdat,        akvk_deldat = @AkvkDeldat,        akvk_deleditor = @AkvkDeleditor WHERE akvk_mandant = @AkvkMandant   AND akvk_key_akvk = @AkvkKeyAkvk";
            _SqlInsert = @"INSERT akvk (akvk_mandant, akvk_key_akvk, akvk_key_lief, akvk_warengrp,   akvk_bis_ek, akvk_kalkulation, akvk_multiplikator, akvk_zugabe,   akvk_editor, akvk_editdat, akvk_deldat, akvk_deleditor) VALUES (@AkvkMandant, @AkvkKeyAkvk, @AkvkKeyLief, @AkvkWarengrp,   @AkvkBisEk, @AkvkKalkulation, @AkvkMultiplikator, @AkvkZugabe,   @AkvkEditor, @AkvkEditdat, @AkvkDeldat, @AkvkDeleditor)";
            // Bulk delete for the mandant that leaves rows with a deletion date in place.
            _SqlDeleteFuerFilter = "DELETE FROM akvk WHERE akvk_mandant = @Mandant AND akvk_deldat IS NULL";
        }

        protected override void _PruefeSchluesselFelder(Akvk element)
        {
            // Only the mandant is checked: a value of 0 or less throws ArgumentException.
            // akvk_key_akvk is not checked here.
            if (element.akvk_mandant <= 0)
                throw new ArgumentException();
        }

        public override Akvk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Akvk akvk = new Akvk();

            // Each column is read with the type of its property. akvk_deldat and akvk_deleditor
            // use nullable types because active rows, which the select-all and supplier queries
            // return, have no deletion date.
            akvk.akvk_mandant = _ErmittleWert<byte>(datensatz, "akvk_mandant");
            akvk.akvk_key_akvk = _ErmittleWert<int>(datensatz, "akvk_key_akvk");
            akvk.akvk_key_lief = _ErmittleWert<int>(datensatz, "akvk_key_lief");
            akvk.akvk_warengrp = _ErmittleWert<string>(datensatz, "akvk_warengrp");
            akvk.akvk_bis_ek = _ErmittleWert<decimal>(datensatz, "akvk_bis_ek");
            akvk.akvk_kalkulation = _ErmittleWert<decimal>(datensatz, "akvk_kalkulation");
            akvk.akvk_multiplikator = _ErmittleWert<decimal>(datensatz, "akvk_multiplikator");
            akvk.akvk_zugabe = _ErmittleWert<bool>(datensatz, "akvk_zugabe");
            akvk.akvk_editor = _ErmittleWert<short>(datensatz, "akvk_editor");
            akvk.akvk_editdat = _ErmittleWert<DateTime>(datensatz, "akvk_editdat");
            akvk.akvk_deldat = _ErmittleWert<DateTime?>(datensatz, "akvk_deldat");
            akvk.akvk_deleditor = _ErmittleWert<short?>(datensatz, "akvk_deleditor");
            // Sets the status to Unveraendert, since the values now match the stored row.
            akvk.Status = ElementStatus.Unveraendert;

            return akvk;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akvk element)
        {
            // One list serves both _SqlInsert and _SqlUpdate. The insert uses all twelve names as
            // values, and the update uses ten of them in SET and the two key names in WHERE.
            return new IDataParameter[]
                {
                Abfragen.ErzeugeParameter("@AkvkMandant", element.akvk_mandant),
                Abfragen.ErzeugeParameter("@AkvkKeyAkvk", element.akvk_key_akvk),
                Abfragen.ErzeugeParameter("@AkvkKeyLief", element.akvk_key_lief),
                Abfragen.ErzeugeParameter("@AkvkWarengrp", element.akvk_warengrp),
                Abfragen.ErzeugeParameter("@AkvkBisEk", element.akvk_bis_ek),
                Abfragen.ErzeugeParameter("@AkvkKalkulation", element.akvk_kalkulation),
                Abfragen.ErzeugeParameter("@AkvkMultiplikator", element.akvk_multiplikator),
                Abfragen.ErzeugeParameter("@AkvkZugabe", element.akvk_zugabe),
                Abfragen.ErzeugeParameter("@AkvkEditor", element.akvk_editor),
                Abfragen.ErzeugeParameter("@AkvkEditdat", element.akvk_editdat),
                Abfragen.ErzeugeParameter("@AkvkDeldat", element.akvk_deldat),
                Abfragen.ErzeugeParameter("@AkvkDeleditor", element.akvk_deleditor)
                };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akvk element)
        {
            // Binds only the two key columns that _SqlDelete tests in its WHERE clause.
            return new IDataParameter[]
				   {
				       Abfragen.ErzeugeParameter("@AkvkMandant", element.akvk_mandant),
				       Abfragen.ErzeugeParameter("@AkvkKeyAkvk", element.akvk_key_akvk),

				   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Akvk element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a fresh AkvkPruefung for this
            // element, so messages from an earlier element do not remain.
            AktuelleFehlermeldungen = new AkvkPruefung().Pruefe(element);
        }
    }
}
