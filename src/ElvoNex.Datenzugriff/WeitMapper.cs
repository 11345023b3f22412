/*
 * Fills in the table-specific parts of the generic DatenMapper for the weit table and adds one
 * query that proposes the next free numeric code. HoleNeuesKennzeichen runs the SQL that
 * _DefiniereZusaetzlicheSqlStatements stores, so that method must have run first. It binds
 * @Mandant, takes the lowest number whose successor is missing, and returns that successor as
 * text. The standard statements, key check, conversion and parameter lists follow the same scheme
 * as for other tables: list queries use @Mandant, and row statements use @Weit… names.
 */
using System;
using System.Data;
using System.Globalization;
using ElvoNex.Tools;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class WeitMapper : DatenMapper<Weit>, IWeitMapper
    {
        /// <summary>
        /// Holds the next-code query; stays null until _DefiniereZusaetzlicheSqlStatements has run.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Among codes without letters and below 999, the query finds the smallest n whose text
            // n+1 does not exist for the mandant; no such code yields 0. Example: codes
            // "1","2","3","7" give n=3, because "4" is missing. The comparison is textual, so a
            // stored "05" does not count as the successor of 4.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, weit_weite)), 0)     
  FROM dbo.weit   
 WHERE weit_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', weit_weite) = 0  
   AND (PATINDEX('%[A-Za-z]%', weit_weite) > 0 OR CONVERT(INT, weit.weit_weite) < 999)
   AND NOT EXISTS(SELECT weit_mandant from dbo.weit A where A.weit_mandant = weit.weit_mandant AND A.weit_weite = CONVERT(VARCHAR(3), CONVERT(INT, weit.weit_weite) + 1))";
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameter = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // An aggregate with ISNULL always returns exactly one value, which is unboxed as int.
            int weiteKennzeichen = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            // Continuing the example, 3 becomes 4; with no numeric codes, 0 becomes 1, and 998
            // becomes 999.
            weiteKennzeichen++;
            // Invariant culture keeps the code text independent of the current culture.
            return weiteKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {

            _SqlSelectAlle = "SELECT * FROM dbo.weit WHERE weit_mandant = @Mandant";

            _SqlSelectKurzliste = "SELECT * FROM dbo.weit WHERE weit_mandant = @Mandant";

            // A row is identified by mandant plus weit_weite; these two values also lead both
            // parameter lists.
            _SqlSelectEinen = "SELECT * FROM dbo.weit WHERE weit_mandant = @WeitMandant   AND weit_weite = @WeitWeite";

            _SqlDelete = "DELETE FROM dbo.weit WHERE weit_mandant = @WeitMandant   AND weit_weite = @WeitWeite";

            // Only the description and edit fields change; the key columns appear only in the
            // WHERE clause.
            _SqlUpdate = " UPDATE dbo.weit    SET weit_bez = @WeitBez,        weit_editor = @WeitEditor,        weit_editdat = @WeitEditdat WHERE weit_mandant = @WeitMandant   AND weit_weite = @WeitWeite";

            _SqlInsert = "INSERT dbo.weit (weit_mandant, weit_weite, weit_bez, weit_editor,   weit_editdat) VALUES (@WeitMandant, @WeitWeite, @WeitBez, @WeitEditor,   @WeitEditdat)";

        }

        protected override void _PruefeSchluesselFelder(Weit element)
        {
            // Mandant 0 or a null, empty or whitespace-only code raises an ArgumentException
            // without a message.
            if (element.weit_mandant <= 0 || String.IsNullOrWhiteSpace(element.weit_weite))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Each column is read by name with a fixed CLR type that must match the table, and Status
        /// is then set to Nichts.
        /// </summary>
        public override Weit ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Weit _element = new Weit();

            _element.weit_mandant = _ErmittleWert<Byte>(datensatz, "weit_mandant");

            _element.weit_weite = _ErmittleWert<String>(datensatz, "weit_weite");

            _element.weit_bez = _ErmittleWert<String>(datensatz, "weit_bez");

            _element.weit_editor = _ErmittleWert<Int16>(datensatz, "weit_editor");

            _element.weit_editdat = _ErmittleWert<DateTime>(datensatz, "weit_editdat"); _element.Status = ElementStatus.Nichts;
            return _element;
        }

        /// <summary>
        /// Supplies a value for every placeholder in both _SqlUpdate and _SqlInsert, keys included.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Weit element)
        {
            return new[]
                       {
			Abfragen.ErzeugeParameter("@WeitMandant", element.weit_mandant)
			,Abfragen.ErzeugeParameter("@WeitWeite", element.weit_weite)
			,Abfragen.ErzeugeParameter("@WeitBez", element.weit_bez)
			,Abfragen.ErzeugeParameter("@WeitEditor", element.weit_editor)
			,Abfragen.ErzeugeParameter("@WeitEditdat", element.weit_editdat)
		};
        }

        /// <summary>
        /// Only the two key values are bound, matching the placeholders of _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Weit element)
        {
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@WeitMandant", element.weit_mandant)
                           , Abfragen.ErzeugeParameter("@WeitWeite", element.weit_weite)
                       };
        }


        /// <summary>
        /// The error messages come from WeitPruefung for the given element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Weit element)
        {
            AktuelleFehlermeldungen = new WeitPruefung().Pruefe(element);
        }

        #endregion
    }
}
