/*
 * Maps rows of dbo.matr to Matr objects and back for the DatenMapper base class. It supplies the
 * statements, the key check, the validation step and parameter lists whose names must match the
 * statement placeholders. HoleNeuesKennzeichen runs a gap-finding query over the numeric matr_matr
 * keys of the current Mandant and adds one to its result to propose a new key.
 */
using System;
using System.Data;
using System.Globalization;


using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MatrMapper : DatenMapper<Matr>, IMatrMapper
    {
        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements and read by HoleNeuesKennzeichen; null until
        /// that method has run.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Finds the smallest letter-free key below 999 whose successor, as text of at most
            // three characters, is missing for the Mandant; 0 if none qualifies. With keys 1 and 2
            // only 2 qualifies, since 1 is followed by 2.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, matr_matr)), 0)     
  FROM dbo.matr   
 WHERE matr_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', matr_matr) = 0  
   AND (PATINDEX('%[A-Za-z]%', matr_matr) > 0 OR CONVERT(INT, matr.matr_matr) < 999)
   AND NOT EXISTS(SELECT matr_mandant from dbo.matr A where A.matr_mandant = matr.matr_mandant AND A.matr_matr = CONVERT(VARCHAR(3), CONVERT(INT, matr.matr_matr) + 1))";
        }

        /// <summary>
        /// The (int) unboxing matches the INT type that CONVERT and ISNULL give the scalar. Adding
        /// one gives the first free number, so keys 1 and 2 yield "3" and an empty table yields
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
            _SqlSelectAlle = @"SELECT * FROM dbo.matr WHERE matr_mandant = @Mandant";

            // @MatrMandant and @MatrMatr must match the names built by the two parameter-list
            // methods; the select-all uses @Mandant.
            _SqlSelectEinen = @"SELECT * FROM dbo.matr WHERE matr_mandant = @MatrMandant   AND matr_matr = @MatrMatr";

            _SqlDelete = @"DELETE FROM dbo.matr WHERE matr_mandant = @MatrMandant   AND matr_matr = @MatrMatr";

            _SqlUpdate =
                @" UPDATE dbo.matr    SET matr_bez = @MatrBez,        matr_editor = @MatrEditor,        matr_editdat = @MatrEditdat WHERE matr_mandant = @MatrMandant   AND matr_matr = @MatrMatr";

            _SqlInsert =
                @"INSERT dbo.matr (matr_mandant, matr_matr, matr_bez, matr_editor,   matr_editdat) VALUES (@MatrMandant, @MatrMatr, @MatrBez, @MatrEditor,   @MatrEditdat)";
        }

        /// <summary>
        /// Throws ArgumentException when matr_mandant is zero or below or when matr_matr is null,
        /// empty or whitespace.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Matr element)
        {
            if ((element.matr_mandant <= 0) || (string.IsNullOrWhiteSpace(element.matr_matr)))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads each column through _ErmittleWert, so the selects must return these names. The
        /// object is marked Original only after it is filled.
        /// </summary>
        public override Matr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Matr element = new Matr();

            element.matr_mandant = _ErmittleWert<Byte>(datensatz, "matr_mandant");
            element.matr_matr = _ErmittleWert<string>(datensatz, "matr_matr");
            element.matr_bez = _ErmittleWert<string>(datensatz, "matr_bez");
            element.matr_editor = _ErmittleWert<Int16>(datensatz, "matr_editor");
            element.matr_editdat = _ErmittleWert<DateTime>(datensatz, "matr_editdat");

            element.Status = ElementStatus.Original;

            return element;
        }

        /// <summary>
        /// Used for both insert and update. The update puts the two key values only in its WHERE
        /// clause, so the key is never changed.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Matr element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@MatrMandant", element.matr_mandant),
                    Abfragen.ErzeugeParameter("@MatrMatr", element.matr_matr),
                    Abfragen.ErzeugeParameter("@MatrBez", element.matr_bez),
                    Abfragen.ErzeugeParameter("@MatrEditor", element.matr_editor),
                    Abfragen.ErzeugeParameter("@MatrEditdat", element.matr_editdat)
                };

            return listeParameter;
        }

        /// <summary>
        /// Only the key columns, as used by the WHERE clause of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Matr element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@MatrMandant", element.matr_mandant),
                    Abfragen.ErzeugeParameter("@MatrMatr", element.matr_matr)
                };

            return listeParameter;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with a new MatrPruefung result for the element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Matr element)
        {
            AktuelleFehlermeldungen = new MatrPruefung().Pruefe(element);
        }
    }
}
