/*
 * Reads and writes rows of the dbo.fein table for the generic DatenMapper base. These overrides
 * supply the SQL texts, the key check, the parameter lists, the row-to-object conversion and the
 * validation messages. A single row is identified by fein_mandant, fein_key_fein and
 * fein_listentyp together. The list, short-list and bulk-delete statements filter by mandant alone
 * through a separate @Mandant placeholder.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend.Models.Definitionen;
using GlobaleDefinitionen.Backend.Inkludierung.Pruefung;
using GlobaleDefinitions.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Ein Fein-Datenmapper.
    /// </summary>
    public class FeinMapper : DatenMapper<Fein>, IFeinMapper
    {
        #region Sql-Statements

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the fein_mandant column for the given @Mandant, so each matching row
            // yields just that value.
            _SqlSelectKurzliste = @"SELECT fein_mandant 
                                    FROM dbo.fein 
                                    WHERE fein_mandant = @Mandant";
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Keyed statements below use @FeinMandant, @FeinKeyFein and @FeinListentyp, while this
            // one and _SqlDeleteFuerFilter use @Mandant and cover all rows of a mandant.
            _SqlSelectAlle = @"SELECT * 
                               FROM dbo.fein 
                               WHERE fein_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * 
                                FROM dbo.fein 
                                WHERE fein_mandant = @FeinMandant
                                  AND fein_key_fein = @FeinKeyFein
                                  AND fein_listentyp = @FeinListentyp";

            _SqlDelete = @"DELETE FROM dbo.fein 
                           WHERE fein_mandant = @FeinMandant
                              AND fein_key_fein = @FeinKeyFein
                              AND fein_listentyp = @FeinListentyp";

            // Key columns appear only in the WHERE clause, so an update keeps a row under its key;
            // changing a key takes a delete followed by an insert.
            _SqlUpdate = @" UPDATE dbo.fein 
                            SET fein_kategorie = @FeinKategorie,
                                fein_reihenfolge = @FeinReihenfolge,
                                fein_controltyp = @FeinControltyp,
                                fein_datentyp = @FeinDatentyp,
                                fein_aktiv = @FeinAktiv,
                                fein_operator = @FeinOperator,
                                fein_resourcekey = @FeinResourcekey,
                                fein_editor = @FeinEditor,
                                fein_editdat = @FeinEditdat
                            WHERE fein_mandant = @FeinMandant
                              AND fein_key_fein = @FeinKeyFein
                              AND fein_listentyp = @FeinListentyp";

            _SqlInsert = @"INSERT dbo.fein (fein_mandant, fein_key_fein, fein_kategorie, fein_reihenfolge,
                              fein_controltyp, fein_datentyp, fein_aktiv, fein_operator,
                              fein_resourcekey, fein_editor, fein_editdat, fein_listentyp)
                           VALUES (@FeinMandant, @FeinKeyFein, @FeinKategorie, @FeinReihenfolge,
                              @FeinControltyp, @FeinDatentyp, @FeinAktiv, @FeinOperator,
                              @FeinResourcekey, @FeinEditor, @FeinEditdat, @FeinListentyp)";

            // Removes every fein row of the given mandant, whatever its key or list type.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.fein 
		                             WHERE fein_mandant = @Mandant";
        }

        #endregion

        protected override void _PruefeSchluesselFelder(Fein element)
        {
            // Rejects a mandant of zero or less and a key or list type that is null, empty or
            // whitespace, by throwing an ArgumentException that carries no message.
            if (element.fein_mandant <= 0 ||
                String.IsNullOrWhiteSpace(element.fein_key_fein) ||
                String.IsNullOrWhiteSpace(element.fein_listentyp))
            {
                throw new ArgumentException();
            }
        }


        public override Fein ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Each column is converted by _ErmittleWert to the stated type. The object is then
            // marked SicherInDatenbank, the status for a row that came from the database.
            var definition = new Fein();

            definition.fein_mandant = _ErmittleWert<byte>(datensatz, "fein_mandant");
            definition.fein_key_fein = _ErmittleWert<string>(datensatz, "fein_key_fein");
            definition.fein_kategorie = _ErmittleWert<string>(datensatz, "fein_kategorie");
            definition.fein_reihenfolge = _ErmittleWert<int>(datensatz, "fein_reihenfolge");
            definition.fein_controltyp = _ErmittleWert<string>(datensatz, "fein_controltyp");
            definition.fein_datentyp = _ErmittleWert<string>(datensatz, "fein_datentyp");
            definition.fein_aktiv = _ErmittleWert<bool>(datensatz, "fein_aktiv");
            definition.fein_operator = _ErmittleWert<string>(datensatz, "fein_operator");
            definition.fein_resourcekey = _ErmittleWert<string>(datensatz, "fein_resourcekey");
            definition.fein_editor = _ErmittleWert<short>(datensatz, "fein_editor");
            definition.fein_editdat = _ErmittleWert<DateTime>(datensatz, "fein_editdat");
            definition.fein_listentyp = _ErmittleWert<string>(datensatz, "fein_listentyp");
            definition.Status = ElementStatus.SicherInDatenbank;
            return definition;
        }

        #region Change-Tracker

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Fein element)
        {
            // Supplies all twelve values referenced by _SqlInsert and _SqlUpdate; the names must
            // match those placeholders exactly, so a column added to either statement also needs a
            // parameter here.
            return new[]
            {
                Abfragen.ErzeugeParameter("@FeinMandant", element.fein_mandant),
                Abfragen.ErzeugeParameter("@FeinKeyFein", element.fein_key_fein),
                Abfragen.ErzeugeParameter("@FeinKategorie", element.fein_kategorie),
                Abfragen.ErzeugeParameter("@FeinReihenfolge", element.fein_reihenfolge),
                Abfragen.ErzeugeParameter("@FeinControltyp", element.fein_controltyp),
                Abfragen.ErzeugeParameter("@FeinDatentyp", element.fein_datentyp),
                Abfragen.ErzeugeParameter("@FeinAktiv", element.fein_aktiv),
                Abfragen.ErzeugeParameter("@FeinOperator", element.fein_operator),
                Abfragen.ErzeugeParameter("@FeinResourcekey", element.fein_resourcekey),
                Abfragen.ErzeugeParameter("@FeinEditor", element.fein_editor),
                Abfragen.ErzeugeParameter("@FeinEditdat", element.fein_editdat),
                Abfragen.ErzeugeParameter("@FeinListentyp", element.fein_listentyp)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Fein element)
        {
            // Only the three key values, matching the placeholders of _SqlDelete and
            // _SqlSelectEinen.
            return new[]
            {
                Abfragen.ErzeugeParameter("@FeinMandant", element.fein_mandant),
                Abfragen.ErzeugeParameter("@FeinKeyFein", element.fein_key_fein),
                Abfragen.ErzeugeParameter("@FeinListentyp", element.fein_listentyp)
            };
        }

        #endregion

        protected override void _SetzeAktuelleFehlermeldungenFuer(Fein element)
        {
            // Replaces AktuelleFehlermeldungen, rather than appending to it, with the result of a
            // new FeinPruefung run on this element.
            AktuelleFehlermeldungen = new FeinPruefung().Pruefe(element);
        }
    }
}
