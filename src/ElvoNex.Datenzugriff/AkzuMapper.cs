/*
 * Maps rows of the akzu table to Akzu objects and back, and supplies the SQL text the DatenMapper
 * base class runs for it. Rows are identified by akzu_mandant together with akzu_key_akzu. The
 * statements, the parameter lists and the object reader all use the same @Akzu… names, and list
 * and filter-delete queries take a separate @Mandant. Validation is handed to AkzuPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkzuMapper : DatenMapper<Akzu>, IAkzuMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the Mandant column for that Mandant's rows, so each row gives the same
            // value.
            this._SqlSelectKurzliste = @"SELECT akzu_mandant FROM dbo.akzu WHERE akzu_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle   = @"SELECT * FROM dbo.akzu WHERE akzu_mandant = @Mandant";
            // Both key columns are in the WHERE clause. They must match
            // _ErstelleParameterListeFuerLoeschung and the key part of the save list.
            this._SqlSelectEinen  = @"SELECT * FROM dbo.akzu WHERE akzu_mandant = @AkzuMandant   AND akzu_key_akzu = @AkzuKeyAkzu";
            this._SqlDelete       = @"DELETE FROM dbo.akzu WHERE akzu_mandant = @AkzuMandant   AND akzu_key_akzu = @AkzuKeyAkzu";
            this._SqlUpdate       = @" UPDATE dbo.akzu    SET akzu_ab_vksoll = @AkzuAbVksoll,        akzu_zugabewert = @AkzuZugabewert,        akzu_etikett = @AkzuEtikett,        akzu_editor = @AkzuEditor,        akzu_editdat = @AkzuEditdat WHERE akzu_mandant = @AkzuMandant   AND akzu_key_akzu = @AkzuKeyAkzu";
            this._SqlInsert       = @"INSERT dbo.akzu (akzu_mandant, akzu_key_akzu, akzu_ab_vksoll, akzu_zugabewert,   akzu_etikett, akzu_editor, akzu_editdat) VALUES (@AkzuMandant, @AkzuKeyAkzu, @AkzuAbVksoll, @AkzuZugabewert,   @AkzuEtikett, @AkzuEditor, @AkzuEditdat)";
            this._SqlDeleteFuerFilter = @"DELETE FROM dbo.akzu WHERE akzu_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Akzu element)
        {
            // akzu_mandant is a byte, so only 0 is rejected. akzu_key_akzu is not checked here.
            if (element.akzu_mandant <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// akzu_ab_vksoll and akzu_zugabewert are read as nullable decimals, and the other columns
        /// as non-nullable values or strings.
        /// </summary>
        public override Akzu ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var akzu = new Akzu();
            akzu.akzu_mandant = base._ErmittleWert<byte>(datensatz, "akzu_mandant");
            akzu.akzu_key_akzu = base._ErmittleWert<int>(datensatz, "akzu_key_akzu");
            akzu.akzu_ab_vksoll = base._ErmittleWert<decimal?>(datensatz, "akzu_ab_vksoll");
            akzu.akzu_zugabewert = base._ErmittleWert<decimal?>(datensatz, "akzu_zugabewert");
            akzu.akzu_etikett = base._ErmittleWert<string>(datensatz, "akzu_etikett");
            akzu.akzu_editor = base._ErmittleWert<short>(datensatz, "akzu_editor");
            akzu.akzu_editdat = base._ErmittleWert<DateTime>(datensatz, "akzu_editdat");
            akzu.Status = ElementStatus.Aktuell;
            return akzu;
        }

        /// <summary>
        /// Serves both _SqlInsert and _SqlUpdate. The update uses the two keys only in its WHERE
        /// clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Akzu element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@AkzuMandant", element.akzu_mandant),
                Abfragen.ErzeugeParameter("@AkzuKeyAkzu", element.akzu_key_akzu),
                Abfragen.ErzeugeParameter("@AkzuAbVksoll", element.akzu_ab_vksoll),
                Abfragen.ErzeugeParameter("@AkzuZugabewert", element.akzu_zugabewert),
                Abfragen.ErzeugeParameter("@AkzuEtikett", element.akzu_etikett),
                Abfragen.ErzeugeParameter("@AkzuEditor", element.akzu_editor),
                Abfragen.ErzeugeParameter("@AkzuEditdat", element.akzu_editdat)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Akzu element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@AkzuMandant", element.akzu_mandant),
                Abfragen.ErzeugeParameter("@AkzuKeyAkzu", element.akzu_key_akzu)
            };
        }

        /// <summary>
        /// Replaces the current error list with the result of AkzuPruefung.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Akzu element)
        {
            this.AktuelleFehlermeldungen = new AkzuPruefung().Pruefe(element);
        }
    }
}
