/*
 * Reads and writes rows of dbo.redu as Redu objects for one tenant, keyed on redu_mandant plus
 * redu_redgru. These overrides give the DatenMapper base its SQL text, key check, parameter lists,
 * row conversion and validation. HoleNeuesKennzeichen depends on the gap query that
 * _DefiniereZusaetzlicheSqlStatements assigns.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;


    public class ReduMapper : DatenMapper<Redu>, IReduMapper
    {

        #region Felder 
        /// <summary>
        /// Null until _DefiniereZusaetzlicheSqlStatements sets it. The query returns a MIN, not a
        /// maximum.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        #endregion Felder 
        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Looks at the tenant's redu_redgru values that have no letters and are below 999, and
            // drops those whose value plus one exists as text. It returns the smallest value left:
            // for 10, 11 and 12 only 12 remains, and an empty set yields 0 through ISNULL.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, redu_redgru)), 0)     
  FROM dbo.redu   
 WHERE redu_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', redu_redgru) = 0  
   AND (PATINDEX('%[A-Za-z]%', redu_redgru) > 0 OR CONVERT(INT, redu.redu_redgru) < 999)
   AND NOT EXISTS(SELECT redu_mandant from dbo.redu A where A.redu_mandant = redu.redu_mandant AND A.redu_redgru = CONVERT(VARCHAR(3), CONVERT(INT, redu.redu_redgru) + 1))";
        }


        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] Parameterliste = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            int nachster = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text); 
            // Continuing the example, 12 becomes 13, and a tenant without numeric codes gets 1.
            nachster += 1;
            // Invariant culture keeps the result as plain digits.
            return nachster.ToString(CultureInfo.InvariantCulture);
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.redu WHERE redu_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.redu WHERE redu_mandant = @ReduMandant   AND redu_redgru = @ReduRedgru";

            _SqlDelete = @"DELETE FROM dbo.redu WHERE redu_mandant = @ReduMandant   AND redu_redgru = @ReduRedgru";

            // The key columns appear only in the WHERE clause, so this update never alters
            // redu_mandant or redu_redgru.
            _SqlUpdate = @" UPDATE dbo.redu    SET redu_bez = @ReduBez,        redu_editor = @ReduEditor,        redu_editdat = @ReduEditdat WHERE redu_mandant = @ReduMandant   AND redu_redgru = @ReduRedgru";

            _SqlInsert = @"INSERT dbo.redu (redu_mandant, redu_redgru, redu_bez, redu_editor,   redu_editdat) VALUES (@ReduMandant, @ReduRedgru, @ReduBez, @ReduEditor,   @ReduEditdat)";

        }


        protected override void _PruefeSchluesselFelder(Redu element)
        {
            // Throws an ArgumentException without a message for a tenant of zero or less or for a
            // blank group code.
            if (element.redu_mandant <= 0 || String.IsNullOrWhiteSpace(element.redu_redgru))
            {
                throw new ArgumentException();
            }
        }


        public override Redu ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Redu objekt = new Redu();
            objekt.redu_mandant = (byte)datensatz["redu_mandant"];
            objekt.redu_redgru = ((string)datensatz["redu_redgru"]).Trim();
            // redu_bez is cast without a DBNull check, so a NULL there throws
            // InvalidCastException. All strings are trimmed of surrounding spaces.
            objekt.redu_bez = ((string)datensatz["redu_bez"]).Trim();
            objekt.redu_editor = (short)datensatz["redu_editor"];
            objekt.redu_editdat = (DateTime)datensatz["redu_editdat"];
            // Marks the object as unchanged since reading.
            objekt.Status = ElementStatus.OriginalGelesen;
            return objekt;
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Redu element)
        {                        
            // Names every parameter used by _SqlInsert and _SqlUpdate, so the same list serves
            // both.
            return new IDataParameter[] {                                   
Abfragen.ErzeugeParameter("@ReduMandant", element.redu_mandant),
Abfragen.ErzeugeParameter("@ReduRedgru", element.redu_redgru),
Abfragen.ErzeugeParameter("@ReduBez", element.redu_bez),
Abfragen.ErzeugeParameter("@ReduEditor", element.redu_editor),
Abfragen.ErzeugeParameter("@ReduEditdat", element.redu_editdat),
                                        };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Redu element)
        {
            return new IDataParameter[] {                 
Abfragen.ErzeugeParameter("@ReduMandant", element.redu_mandant),
Abfragen.ErzeugeParameter("@ReduRedgru", element.redu_redgru)
                                        };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Redu element)
        {
            // Overwrites AktuelleFehlermeldungen with a fresh ReduPruefung result on every call.
            AktuelleFehlermeldungen = new ReduPruefung().Pruefe(element);
        }
        #endregion Methoden


    }
}
