/*
 * Maps rows of dbo.einl to Einl objects and back for the generic DatenMapper base, supplying the
 * SQL text, parameter lists, key check and validation hook that the base calls. The two Definiere
 * methods fill the statement fields, so they must run before any statement is executed.
 * HoleNeuesKennzeichen also proposes the next free numeric einl_einl code for a Mandant.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace ElvoNex.Datenzugriff
{
    public class EinlMapper : DatenMapper<GlobaleDefinitionen.Einl>, IEinlMapper
    {
        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements; null until that method has run.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT einl_mandant FROM dbo.einl WHERE einl_mandant = @Mandant";

            // Takes the smallest letter-free code below 999999 whose successor, as text without
            // leading zeros, is absent for the same Mandant; ISNULL gives 0 when there is none.
            // Since letters are already excluded, the OR clause reduces to the 999999 limit.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, einl_einl)), 0)     
  FROM dbo.einl   
 WHERE einl_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', einl_einl) = 0  
   AND (PATINDEX('%[A-Za-z]%', einl_einl) > 0 OR CONVERT(INT, einl.einl_einl) < 999999)
   AND NOT EXISTS(SELECT einl_mandant from dbo.einl A where A.einl_mandant = einl.einl_mandant AND A.einl_einl = CONVERT(VARCHAR(6), CONVERT(INT, einl.einl_einl) + 1))";
        }

        /// <summary>
        /// Returns the query result plus one as invariant text. With codes "1","2","3","5", the
        /// candidates are 3 and 5, MIN is 3, and the result is "4". With no numeric codes the
        /// result is "1". Only a gap right after an existing code is found, so codes "2","3" give
        /// "4".
        /// </summary>
        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            var parameterListe = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            };

            // The unboxing cast depends on ISNULL keeping DBNull out of the result.
            int neuesKennzeichen = (int)Abfragen.ErmittleWertAusStatement(serverParameter,
                                                        _SqlSelectMaxKennzeichen,
                                                        parameterListe, CommandType.Text);

            neuesKennzeichen++;

            return neuesKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Einl element)
        {
            AktuelleFehlermeldungen = new GlobaleDefinitionen.EinlPruefung().Pruefe(element);

            // For an inserted element, the key is reported back as invariant text, e.g. 17 becomes
            // "17".
            if (element.Status == GlobaleDefinitionen.ElementStatus.Eingefuegt)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.einl_key_einl.ToString(CultureInfo.InvariantCulture);
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
			// The list and filter statements take @Mandant, while the single-row statements take
			// @EinlMandant and @EinlKeyEinl from the builders below.
			_SqlSelectAlle = @"SELECT * FROM dbo.einl WHERE einl_mandant = @Mandant";

			_SqlSelectEinen = @"SELECT * FROM einl WHERE einl_mandant = @EinlMandant   AND einl_key_einl = @EinlKeyEinl";
			
			_SqlDelete = @"DELETE FROM einl WHERE einl_mandant = @EinlMandant   AND einl_key_einl = @EinlKeyEinl";
			
			// The Mandant and key only select the row and are never changed.
			_SqlUpdate = @" UPDATE einl    SET einl_einl = @EinlEinl,        einl_bez = @EinlBez,        einl_editor = @EinlEditor,        einl_editdat = @EinlEditdat WHERE einl_mandant = @EinlMandant   AND einl_key_einl = @EinlKeyEinl";
			
			// The insert writes whatever einl_key_einl the element holds.
			_SqlInsert = @"INSERT einl (einl_mandant, einl_key_einl, einl_einl, einl_bez,   einl_editor, einl_editdat) VALUES (@EinlMandant, @EinlKeyEinl, @EinlEinl, @EinlBez,   @EinlEditor, @EinlEditdat)";

            _SqlDeleteFuerFilter = @"DELETE FROM einl WHERE einl_mandant = @Mandant";
        }

        /// <summary>
        /// Only the Mandant is checked; a zero or negative value raises an ArgumentException
        /// without a message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Einl element)
        {
            if (element.einl_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override GlobaleDefinitionen.Einl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new GlobaleDefinitionen.Einl();

            // Each column is read by name with the type given here, so these types must match the
            // table.
            result.einl_mandant = _ErmittleWert<byte>(datensatz, "einl_mandant");
            result.einl_key_einl = _ErmittleWert<int>(datensatz, "einl_key_einl");
            result.einl_einl = _ErmittleWert<string>(datensatz, "einl_einl");
            result.einl_bez = _ErmittleWert<string>(datensatz, "einl_bez");
            result.einl_editor = _ErmittleWert<short>(datensatz, "einl_editor");
            result.einl_editdat = _ErmittleWert<DateTime>(datensatz, "einl_editdat");

            // Marks the object as Geladen, as opposed to Eingefuegt, which
            // _SetzeAktuelleFehlermeldungenFuer checks.
            result.Status = GlobaleDefinitionen.ElementStatus.Geladen;

            return result;
        }

        /// <summary>
        /// The same six parameters serve both _SqlInsert and _SqlUpdate, so their names must match
        /// the placeholders in both statements.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Einl element)
        {
            var parameterListe = new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@EinlMandant", element.einl_mandant),
				Abfragen.ErzeugeParameter("@EinlKeyEinl", element.einl_key_einl),
				Abfragen.ErzeugeParameter("@EinlEinl", element.einl_einl),
				Abfragen.ErzeugeParameter("@EinlBez", element.einl_bez),
				Abfragen.ErzeugeParameter("@EinlEditor", element.einl_editor),
				Abfragen.ErzeugeParameter("@EinlEditdat", element.einl_editdat),
            };

            return parameterListe;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Einl element)
        {
            var parameterListe = new IDataParameter[]
            {
				Abfragen.ErzeugeParameter("@EinlMandant", element.einl_mandant),
				Abfragen.ErzeugeParameter("@EinlKeyEinl", element.einl_key_einl),
            };

            return parameterListe;
        }
    }
}
