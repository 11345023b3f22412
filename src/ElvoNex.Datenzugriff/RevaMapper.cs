/*
 * Maps rows of dbo.reva to Reva objects and back for the DatenMapper base class. It supplies the
 * statements, the key check, the validation step and parameter lists named after the statement
 * placeholders. Besides the shared statements it has a lookup of one record by reva_reva, used by
 * LadeVersandart. HoleNeuesKennzeichen proposes a new reva_reva by finding the first gap among the
 * Mandant's numeric keys below 999 and adding one. The rows carry two more values than the simpler
 * mappers, reva_revk and reva_key_mwkz.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;


using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RevaMapper : DatenMapper<Reva>, IRevaMapper
    {
        /// <summary>
        /// Gap query for HoleNeuesKennzeichen, set in _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        private string _SelectFuerEineVersandart;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SelectFuerEineVersandart = @"
SELECT * FROM dbo.reva 
 WHERE reva_mandant = @Mandant 
 AND reva_reva = @Versandart
";

            // Smallest letter-free key below 999 whose successor, as text of at most three
            // characters, is missing for the Mandant; 0 if none. With keys 1 and 3 both qualify
            // and the result is 1.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, reva_reva)), 0)     
  FROM dbo.reva
 WHERE reva_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', reva_reva) = 0  
   AND (PATINDEX('%[A-Za-z]%', reva_reva) > 0 OR CONVERT(INT, reva.reva_reva) < 999)
   AND NOT EXISTS(SELECT reva_mandant from dbo.reva A where A.reva_mandant = reva.reva_mandant AND A.reva_reva = CONVERT(VARCHAR(3), CONVERT(INT, reva.reva_reva) + 1))";
        }

        /// <summary>
        /// Binds the current Mandant and the given reva_reva and runs the select through
        /// _FuehreSqlStatementAus. It returns the first element, or null when the collection is
        /// empty.
        /// </summary>
        public Reva LadeVersandart(ServerParameter serverParameter, string versandart)
        {
            IDataParameter[] parameter =
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@Versandart", versandart)
                };

            ObservableCollection<Reva> listeAbbildungen =
                _FuehreSqlStatementAus(serverParameter, parameter, _SelectFuerEineVersandart);

            return listeAbbildungen.FirstOrDefault();
        }

        /// <summary>
        /// Unboxes the INT scalar and adds one, so keys 1 and 3 give "2" and no numeric keys give
        /// "1".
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
            _SqlSelectAlle = @"SELECT * FROM dbo.reva WHERE reva_mandant = @Mandant";

            // The short list uses the same text as the full list, so both return every column of
            // the Mandant's rows.
            _SqlSelectKurzliste = @"SELECT * FROM dbo.reva WHERE reva_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.reva WHERE reva_mandant = @RevaMandant   AND reva_reva = @RevaReva";

            _SqlDelete = @"DELETE FROM dbo.reva WHERE reva_mandant = @RevaMandant   AND reva_reva = @RevaReva";

            _SqlUpdate =
                @" UPDATE dbo.reva    SET reva_bez = @RevaBez,        reva_revk = @RevaRevk,        reva_key_mwkz = @RevaKeyMwkz,        reva_editor = @RevaEditor,        reva_editdat = @RevaEditdat WHERE reva_mandant = @RevaMandant   AND reva_reva = @RevaReva";

            _SqlInsert =
                @"INSERT dbo.reva (reva_mandant, reva_reva, reva_bez, reva_revk,   reva_key_mwkz, reva_editor, reva_editdat) VALUES (@RevaMandant, @RevaReva, @RevaBez, @RevaRevk,   @RevaKeyMwkz, @RevaEditor, @RevaEditdat)";
        }

        /// <summary>
        /// Throws ArgumentException when reva_mandant is zero or below or when reva_reva is null,
        /// empty or whitespace.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Reva element)
        {
            if ((element.reva_mandant <= 0) || (string.IsNullOrWhiteSpace(element.reva_reva)))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads the seven columns through _ErmittleWert by name, with reva_revk as decimal and
        /// reva_key_mwkz as Int16. It marks the result Original once filled.
        /// </summary>
        public override Reva ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Reva element = new Reva();

            element.reva_mandant = _ErmittleWert<Byte>(datensatz, "reva_mandant");
            element.reva_reva = _ErmittleWert<string>(datensatz, "reva_reva");
            element.reva_bez = _ErmittleWert<string>(datensatz, "reva_bez");
            element.reva_revk = _ErmittleWert<decimal>(datensatz, "reva_revk");
            element.reva_key_mwkz = _ErmittleWert<Int16>(datensatz, "reva_key_mwkz");
            element.reva_editor = _ErmittleWert<Int16>(datensatz, "reva_editor");
            element.reva_editdat = _ErmittleWert<DateTime>(datensatz, "reva_editdat");

            element.Status = ElementStatus.Original;

            return element;
        }

        /// <summary>
        /// All seven values are bound for both insert and update. The update uses the key pair only
        /// in its WHERE clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Reva element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RevaMandant", element.reva_mandant),
                    Abfragen.ErzeugeParameter("@RevaReva", element.reva_reva),
                    Abfragen.ErzeugeParameter("@RevaBez", element.reva_bez),
                    Abfragen.ErzeugeParameter("@RevaRevk", element.reva_revk),
                    Abfragen.ErzeugeParameter("@RevaKeyMwkz", element.reva_key_mwkz),
                    Abfragen.ErzeugeParameter("@RevaEditor", element.reva_editor),
                    Abfragen.ErzeugeParameter("@RevaEditdat", element.reva_editdat)
                };

            return listeParameter;
        }

        /// <summary>
        /// Only the key pair, as needed by _SqlDelete's WHERE clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Reva element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RevaMandant", element.reva_mandant),
                    Abfragen.ErzeugeParameter("@RevaReva", element.reva_reva)
                };

            return listeParameter;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with a new RevaPruefung result.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Reva element)
        {
            AktuelleFehlermeldungen = new RevaPruefung().Pruefe(element);
        }
    }
}
