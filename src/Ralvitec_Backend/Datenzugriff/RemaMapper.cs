/*
 * Reads and writes rows of dbo.rema as Rema objects for one tenant, keyed on rema_mandant plus
 * rema_rema. The overrides give the DatenMapper base its SQL text, key check, parameter lists, row
 * conversion and validation. HoleNeuesKennzeichen proposes a numeric code from the gap query set
 * in _DefiniereZusaetzlicheSqlStatements, which must have run first.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;


    public class RemaMapper : DatenMapper<Rema>, IRemaMapper
    {

        #region Felder 
        /// <summary>
        /// Gap query text, null until _DefiniereZusaetzlicheSqlStatements assigns it. The query
        /// selects a MIN.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        #endregion Felder 
        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Considers letter-free rema_rema values below 999, so 999 and 1000 are excluded. It
            // drops each value whose successor exists as text and returns the smallest remaining,
            // or 0 through ISNULL. Codes 100, 101 and 200 leave 101 and 200, giving 101.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, rema_rema)), 0)     
  FROM dbo.rema   
 WHERE rema_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', rema_rema) = 0  
   AND (PATINDEX('%[A-Za-z]%', rema_rema) > 0 OR CONVERT(INT, rema.rema_rema) < 999)
   AND NOT EXISTS(SELECT rema_mandant from dbo.rema A where A.rema_mandant = rema.rema_mandant AND A.rema_rema = CONVERT(VARCHAR(3), CONVERT(INT, rema.rema_rema) + 1))";
        }


        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] Parameterliste = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // ISNULL guarantees an INT scalar, so the unboxing cast works even for an empty
            // tenant.
            int nachster = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text);
            // The example's 101 becomes 102; a tenant with no numeric codes gets 1.
            nachster += 1;
            return nachster.ToString(CultureInfo.InvariantCulture);
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.rema WHERE rema_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.rema WHERE rema_mandant = @RemaMandant   AND rema_rema = @RemaRema";

            _SqlDelete = @"DELETE FROM dbo.rema WHERE rema_mandant = @RemaMandant   AND rema_rema = @RemaRema";

            // Updates description, memo and editor fields only; the key columns serve solely to
            // find the row.
            _SqlUpdate = @" UPDATE dbo.rema    SET rema_bez = @RemaBez,        rema_memo = @RemaMemo,        rema_editor = @RemaEditor,        rema_editdat = @RemaEditdat WHERE rema_mandant = @RemaMandant   AND rema_rema = @RemaRema";

            _SqlInsert = @"INSERT dbo.rema (rema_mandant, rema_rema, rema_bez, rema_memo,   rema_editor, rema_editdat) VALUES (@RemaMandant, @RemaRema, @RemaBez, @RemaMemo,   @RemaEditor, @RemaEditdat)";

        }


        protected override void _PruefeSchluesselFelder(Rema element)
        {
            // An ArgumentException with no message is thrown for a blank code or a tenant of zero
            // or less.
            if (element.rema_mandant <= 0 || String.IsNullOrWhiteSpace(element.rema_rema))
            {
                throw new ArgumentException();
            }
        }


        public override Rema ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Rema objekt = new Rema();
            objekt.rema_mandant = (byte)datensatz["rema_mandant"];
            objekt.rema_rema = ((string)datensatz["rema_rema"]).Trim();
            objekt.rema_bez = ((string)datensatz["rema_bez"]).Trim();
            // Only rema_memo is null-checked. The other casts throw InvalidCastException if their
            // column holds NULL, and strings are trimmed of surrounding spaces.
            objekt.rema_memo = datensatz["rema_memo"] == DBNull.Value ? null : ((string)datensatz["rema_memo"]).Trim();
            objekt.rema_editor = (short)datensatz["rema_editor"];
            objekt.rema_editdat = (DateTime)datensatz["rema_editdat"];
            objekt.Status = ElementStatus.OriginalGelesen;
            return objekt;
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rema element)
        {                        
            // Names all parameters used by both _SqlInsert and _SqlUpdate.
            return new IDataParameter[] {                                   
Abfragen.ErzeugeParameter("@RemaMandant", element.rema_mandant),
Abfragen.ErzeugeParameter("@RemaRema", element.rema_rema),
Abfragen.ErzeugeParameter("@RemaBez", element.rema_bez),
Abfragen.ErzeugeParameter("@RemaMemo", element.rema_memo),
Abfragen.ErzeugeParameter("@RemaEditor", element.rema_editor),
Abfragen.ErzeugeParameter("@RemaEditdat", element.rema_editdat),
                                        };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rema element)
        {
            return new IDataParameter[] {                 
Abfragen.ErzeugeParameter("@RemaMandant", element.rema_mandant),
Abfragen.ErzeugeParameter("@RemaRema", element.rema_rema)
                                        };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Rema element)
        {
            // Each call replaces AktuelleFehlermeldungen with a fresh RemaPruefung result.
            AktuelleFehlermeldungen = new RemaPruefung().Pruefe(element);
        }
        #endregion Methoden


    }
}
