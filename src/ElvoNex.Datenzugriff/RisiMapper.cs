/*
 * Maps rows of dbo.risi to Risi objects and back for the DatenMapper base class. It supplies the
 * statements, the key check, the validation step and parameter lists whose names must match the
 * statement placeholders. HoleNeuesKennzeichen proposes a new risi_risiko for the current Mandant.
 * Its gap search is narrower than in the other mappers here: only keys below 99 count, and their
 * successors are compared as text of at most two characters.
 */
using System;
using System.Data;
using System.Globalization;


using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RisiMapper : DatenMapper<Risi>, IRisiMapper
    {
        /// <summary>
        /// Gap query for HoleNeuesKennzeichen, set in _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Smallest letter-free key below 99 whose successor, as text of at most two
            // characters, is not taken for the Mandant; 0 if none. With keys 1, 2 and 7 the
            // candidates are 2 and 7, giving 2.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, risi_risiko)), 0)     
  FROM dbo.risi   
 WHERE risi_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', risi_risiko) = 0  
   AND (PATINDEX('%[A-Za-z]%', risi_risiko) > 0 OR CONVERT(INT, risi.risi_risiko) < 99)
   AND NOT EXISTS(SELECT risi_mandant from dbo.risi A where A.risi_mandant = risi.risi_mandant AND A.risi_risiko = CONVERT(VARCHAR(2), CONVERT(INT, risi.risi_risiko) + 1))";
        }

        /// <summary>
        /// Unboxes the INT scalar and adds one, so keys 1, 2 and 7 yield "3" and an empty table
        /// yields "1".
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
            _SqlSelectAlle = @"SELECT * FROM dbo.risi WHERE risi_mandant = @Mandant";

            // The short list and the full list use the same text.
            _SqlSelectKurzliste = @"SELECT * FROM dbo.risi WHERE risi_mandant = @Mandant";

            // @RisiMandant and @RisiRisiko must match the names built by the two parameter-list
            // methods.
            _SqlSelectEinen =
                @"SELECT * FROM dbo.risi WHERE risi_mandant = @RisiMandant   AND risi_risiko = @RisiRisiko";

            _SqlDelete =
                @"DELETE FROM dbo.risi WHERE risi_mandant = @RisiMandant   AND risi_risiko = @RisiRisiko";

            _SqlUpdate =
                @" UPDATE dbo.risi    SET risi_bez = @RisiBez,        risi_editor = @RisiEditor,        risi_editdat = @RisiEditdat WHERE risi_mandant = @RisiMandant   AND risi_risiko = @RisiRisiko";

            _SqlInsert =
                @"INSERT dbo.risi (risi_mandant, risi_risiko, risi_bez, risi_editor,   risi_editdat) VALUES (@RisiMandant, @RisiRisiko, @RisiBez, @RisiEditor,   @RisiEditdat)";
        }

        /// <summary>
        /// Throws ArgumentException when risi_mandant is zero or below or when risi_risiko is null,
        /// empty or whitespace.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Risi element)
        {
            if ((element.risi_mandant <= 0) || (string.IsNullOrWhiteSpace(element.risi_risiko)))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the five fields through _ErmittleWert by column name and marks the object Original
        /// afterwards.
        /// </summary>
        public override Risi ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Risi element = new Risi();

            element.risi_mandant = _ErmittleWert<Byte>(datensatz, "risi_mandant");
            element.risi_risiko = _ErmittleWert<string>(datensatz, "risi_risiko");
            element.risi_bez = _ErmittleWert<string>(datensatz, "risi_bez");
            element.risi_editor = _ErmittleWert<Int16>(datensatz, "risi_editor");
            element.risi_editdat = _ErmittleWert<DateTime>(datensatz, "risi_editdat");

            element.Status = ElementStatus.Original;

            return element;
        }

        /// <summary>
        /// Used for both insert and update. The update places the key pair only in its WHERE
        /// clause, so the key is never changed.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Risi element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RisiMandant", element.risi_mandant),
                    Abfragen.ErzeugeParameter("@RisiRisiko", element.risi_risiko),
                    Abfragen.ErzeugeParameter("@RisiBez", element.risi_bez),
                    Abfragen.ErzeugeParameter("@RisiEditor", element.risi_editor),
                    Abfragen.ErzeugeParameter("@RisiEditdat", element.risi_editdat)
                };

            return listeParameter;
        }

        /// <summary>
        /// Only the key columns, matching _SqlDelete's WHERE clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Risi element)
        {
            IDataParameter[] listeParameter =
                {
                    Abfragen.ErzeugeParameter("@RisiMandant", element.risi_mandant),
                    Abfragen.ErzeugeParameter("@RisiRisiko", element.risi_risiko)
                };

            return listeParameter;
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with a new RisiPruefung result for the element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Risi element)
        {
            AktuelleFehlermeldungen = new RisiPruefung().Pruefe(element);
        }
    }
}
