/*
 * Reads and writes rows of dbo.rekl as Rekl objects for one tenant, keyed on rekl_mandant plus
 * rekl_reklgru, including the optional rekl_Typ column. The overrides hand the DatenMapper base
 * its SQL text, a text search, key check, parameter lists, row conversion and validation.
 * HoleNeuesKennzeichen relies on the gap query that _DefiniereZusaetzlicheSqlStatements assigns.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;


    public class ReklMapper : DatenMapper<Rekl>, IReklMapper
    {

        #region Felder 
        /// <summary>
        /// Holds the gap query, null until _DefiniereZusaetzlicheSqlStatements runs. Despite the
        /// name, the query selects a MIN.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        #endregion Felder 
        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The row count is formatted into {0}. @SuchText is compared with the description and
            // with the code, and results are ordered by code. CONVERT to VARCHAR with no length
            // keeps 30 characters, so text beyond that in rekl_bez is never matched.
            _SqlSelectSuchergebnis = @"SELECT Top {0} * FROM dbo.rekl WHERE rekl_mandant= @Mandant AND (CONVERT(VARCHAR, rekl_bez) LIKE @SuchText OR rekl_reklgru LIKE @SuchText) ORDER BY rekl_reklgru";
            
            // Among the tenant's letter-free codes below 999, keeps those whose successor value is
            // not stored as text and takes the smallest, defaulting to 0. Codes 5 and 6 give 6,
            // and a code such as A1 is ignored.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, rekl_reklgru)), 0)     
  FROM dbo.rekl   
 WHERE rekl_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', rekl_reklgru) = 0  
   AND (PATINDEX('%[A-Za-z]%', rekl_reklgru) > 0 OR CONVERT(INT, rekl.rekl_reklgru) < 999)
   AND NOT EXISTS(SELECT rekl_mandant from dbo.rekl A where A.rekl_mandant = rekl.rekl_mandant AND A.rekl_reklgru = CONVERT(VARCHAR(3), CONVERT(INT, rekl.rekl_reklgru) + 1))";
        }


        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] Parameterliste = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // The ISNULL result is always an INT scalar, so the cast holds even for a tenant with
            // no numeric codes.
            int nachster = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text);
            // With codes 5 and 6 the proposal becomes 7, and with none it becomes 1.
            nachster += 1;
            return nachster.ToString(CultureInfo.InvariantCulture);
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.rekl WHERE rekl_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.rekl WHERE rekl_mandant = @ReklMandant   AND rekl_reklgru = @ReklReklgru";

            _SqlDelete = @"DELETE FROM dbo.rekl WHERE rekl_mandant = @ReklMandant   AND rekl_reklgru = @ReklReklgru";

            // Also writes the type into the column spelled rekl_Typ; the key pair only selects the
            // row.
            _SqlUpdate = @" UPDATE dbo.rekl    SET rekl_bez = @ReklBez,        rekl_memo = @ReklMemo,        rekl_editor = @ReklEditor,        rekl_editdat = @ReklEditdat,        rekl_Typ = @ReklTyp WHERE rekl_mandant = @ReklMandant   AND rekl_reklgru = @ReklReklgru";

            _SqlInsert = @"INSERT dbo.rekl (rekl_mandant, rekl_reklgru, rekl_bez, rekl_memo,   rekl_editor, rekl_editdat, rekl_Typ) VALUES (@ReklMandant, @ReklReklgru, @ReklBez, @ReklMemo,   @ReklEditor, @ReklEditdat, @ReklTyp)";

        }


        protected override void _PruefeSchluesselFelder(Rekl element)
        {
            // Rejects a tenant of zero or less and a blank or whitespace-only group code.
            if (element.rekl_mandant <= 0 || String.IsNullOrWhiteSpace(element.rekl_reklgru))
            {
                throw new ArgumentException();
            }
        }


        public override Rekl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Rekl objekt = new Rekl();
            objekt.rekl_mandant = (byte)datensatz["rekl_mandant"];
            objekt.rekl_reklgru = ((string)datensatz["rekl_reklgru"]).Trim();
            objekt.rekl_bez = ((string)datensatz["rekl_bez"]).Trim();
            objekt.rekl_memo = datensatz["rekl_memo"] == DBNull.Value ? null : ((string)datensatz["rekl_memo"]).Trim();
            objekt.rekl_editor = (short)datensatz["rekl_editor"];
            objekt.rekl_editdat = (DateTime)datensatz["rekl_editdat"];
            // rekl_memo and rekl_Typ may be NULL and become null. The other columns are cast
            // directly and throw InvalidCastException on NULL.
            objekt.rekl_typ = datensatz["rekl_Typ"] == DBNull.Value ? null : ((string)datensatz["rekl_Typ"]).Trim();
            objekt.Status = ElementStatus.OriginalGelesen;
            return objekt;
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rekl element)
        {                        
            // Supplies every name needed by _SqlInsert and _SqlUpdate, so one list serves both
            // statements.
            return new IDataParameter[] {                                   
Abfragen.ErzeugeParameter("@ReklMandant", element.rekl_mandant),
Abfragen.ErzeugeParameter("@ReklReklgru", element.rekl_reklgru),
Abfragen.ErzeugeParameter("@ReklBez", element.rekl_bez),
Abfragen.ErzeugeParameter("@ReklMemo", element.rekl_memo),
Abfragen.ErzeugeParameter("@ReklEditor", element.rekl_editor),
Abfragen.ErzeugeParameter("@ReklEditdat", element.rekl_editdat),
Abfragen.ErzeugeParameter("@ReklTyp", element.rekl_typ),
                                        };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rekl element)
        {
            return new IDataParameter[] {                 
Abfragen.ErzeugeParameter("@ReklMandant", element.rekl_mandant),
Abfragen.ErzeugeParameter("@ReklReklgru", element.rekl_reklgru)
                                        };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Rekl element)
        {
            // Replaces any earlier messages with what a new ReklPruefung reports for the element.
            AktuelleFehlermeldungen = new ReklPruefung().Pruefe(element);
        }
        #endregion Methoden


    }
}
