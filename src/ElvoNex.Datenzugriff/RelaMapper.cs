/*
 * Maps rows of dbo.rela to Rela objects and back for the DatenMapper base class. It supplies the
 * statements, the key check, the validation step and parameter lists named after the statement
 * placeholders. HoleNeuesKennzeichen proposes a new rela_rela for the current Mandant: it finds
 * the first gap among the numeric keys below 999 and adds one. Unlike most mappers here, rows are
 * read by direct casts and trimmed instead of going through _ErmittleWert.
 */
using System;
using System.Data;
using System.Globalization;


using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RelaMapper : DatenMapper<Rela>, IRelaMapper
    {
        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements and used by HoleNeuesKennzeichen.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Picks the smallest letter-free key below 999 whose successor, as text of at most
            // three characters, is absent for the Mandant; 0 if none. With keys 1, 2 and 4 the
            // candidates are 2 and 4, so the result is 2.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, rela_rela)), 0)     
  FROM dbo.rela   
 WHERE rela_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', rela_rela) = 0  
   AND (PATINDEX('%[A-Za-z]%', rela_rela) > 0 OR CONVERT(INT, rela.rela_rela) < 999)
   AND NOT EXISTS(SELECT rela_mandant from dbo.rela A where A.rela_mandant = rela.rela_mandant AND A.rela_rela = CONVERT(VARCHAR(3), CONVERT(INT, rela.rela_rela) + 1))";
        }

        /// <summary>
        /// Unboxes the INT scalar and adds one, so keys 1, 2 and 4 give "3" and no numeric keys
        /// give "1".
        /// </summary>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] parameter =
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
                };

            int intKennzeichen = (int) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            intKennzeichen = intKennzeichen + 1;

            return intKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.rela WHERE rela_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.rela WHERE rela_mandant = @RelaMandant   AND rela_rela = @RelaRela";

            _SqlDelete = @"DELETE FROM dbo.rela WHERE rela_mandant = @RelaMandant   AND rela_rela = @RelaRela";

            // The update and insert list rela_editor before rela_bez. Only the parameter names tie
            // them to the values, so the order does not matter.
            _SqlUpdate =
                @" UPDATE dbo.rela    SET rela_editor = @RelaEditor,        rela_bez = @RelaBez,        rela_editdat = @RelaEditdat WHERE rela_mandant = @RelaMandant   AND rela_rela = @RelaRela";

            _SqlInsert =
                @"INSERT dbo.rela (rela_mandant, rela_rela, rela_editor, rela_bez,   rela_editdat) VALUES (@RelaMandant, @RelaRela, @RelaEditor, @RelaBez,   @RelaEditdat)";
        }

        /// <summary>
        /// Throws ArgumentException when rela_mandant is zero or below or when rela_rela is null,
        /// empty or whitespace.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rela element)
        {
            if ((element.rela_mandant <= 0) || (string.IsNullOrWhiteSpace(element.rela_rela)))
            {
                throw new ArgumentException();
            }
        }

        public override Rela ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Rela element = new Rela();

            // Each column is cast directly, so it must be present with exactly this type and must
            // not be NULL, or the cast throws. Key and text are trimmed of surrounding whitespace
            // before being stored.
            element.rela_mandant = (Byte) datensatz["rela_mandant"];
            element.rela_rela = ((string) datensatz["rela_rela"]).Trim();
            element.rela_editor = (Int16) datensatz["rela_editor"];
            element.rela_bez = ((string) datensatz["rela_bez"]).Trim();
            element.rela_editdat = (DateTime) datensatz["rela_editdat"];
            element.Status = ElementStatus.Original;

            return element;
        }

        /// <summary>
        /// Serves both insert and update. The key values appear in the update only in its WHERE
        /// clause, so they are never rewritten.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rela element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RelaMandant", element.rela_mandant),
                    Abfragen.ErzeugeParameter("@RelaRela", element.rela_rela),
                    Abfragen.ErzeugeParameter("@RelaEditor", element.rela_editor),
                    Abfragen.ErzeugeParameter("@RelaBez", element.rela_bez),
                    Abfragen.ErzeugeParameter("@RelaEditdat", element.rela_editdat)
                };

            return listeParameter;
        }

        /// <summary>
        /// Only the two key columns, matching the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rela element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RelaMandant", element.rela_mandant),
                    Abfragen.ErzeugeParameter("@RelaRela", element.rela_rela)
                };

            return listeParameter;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with a new RelaPruefung result.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rela element)
        {
            AktuelleFehlermeldungen = new RelaPruefung().Pruefe(element);
        }
    }
}
