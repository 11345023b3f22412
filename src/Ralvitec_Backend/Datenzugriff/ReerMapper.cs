/*
 * Reads and writes rows of dbo.reer as Reer objects for one tenant, keyed on reer_mandant plus
 * reer_reer. The overrides supply the DatenMapper base with its SQL text, including a text search,
 * plus key check, parameter lists, row conversion and validation. HoleNeuesKennzeichen uses the
 * gap query stored by _DefiniereZusaetzlicheSqlStatements.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;


    public class ReerMapper : DatenMapper<Reer>, IReerMapper
    {

        #region Felder 
        /// <summary>
        /// Gap query text, null until _DefiniereZusaetzlicheSqlStatements assigns it.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        #endregion Felder 
        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // {0} is a format slot for the row limit. @SuchText is matched against both the
            // description and the code, and results are sorted by code. CONVERT to VARCHAR without
            // a length yields 30 characters, so only the first 30 characters of reer_bez are
            // searched.
            _SqlSelectSuchergebnis = @"SELECT Top {0} * FROM dbo.reer WHERE reer_mandant= @Mandant AND (CONVERT(VARCHAR, reer_bez) LIKE @SuchText OR reer_reer LIKE @SuchText) ORDER BY reer_reer";
            
            // Takes the smallest letter-free reer_reer below 999 whose value plus one is missing
            // as a code, or 0 if there is none. Codes 3 and 4 give 4, because 3 has its successor;
            // codes 1 and 7 give 1.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, reer_reer)), 0)     
  FROM dbo.reer   
 WHERE reer_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', reer_reer) = 0  
   AND (PATINDEX('%[A-Za-z]%', reer_reer) > 0 OR CONVERT(INT, reer.reer_reer) < 999)
   AND NOT EXISTS(SELECT reer_mandant from dbo.reer A where A.reer_mandant = reer.reer_mandant AND A.reer_reer = CONVERT(VARCHAR(3), CONVERT(INT, reer.reer_reer) + 1))";
        }


        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] Parameterliste = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // The INT scalar from ISNULL unboxes directly, and adding one yields 5 or 2 for the
            // examples above.
            int nachster = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text);
            nachster += 1;
            return nachster.ToString(CultureInfo.InvariantCulture);
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.reer WHERE reer_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.reer WHERE reer_mandant = @ReerMandant   AND reer_reer = @ReerReer";

            _SqlDelete = @"DELETE FROM dbo.reer WHERE reer_mandant = @ReerMandant   AND reer_reer = @ReerReer";

            // reer_memo may be written as NULL here, while the key pair is only matched and never
            // changed.
            _SqlUpdate = @" UPDATE dbo.reer    SET reer_bez = @ReerBez,        reer_memo = @ReerMemo,        reer_editor = @ReerEditor,        reer_editdat = @ReerEditdat WHERE reer_mandant = @ReerMandant   AND reer_reer = @ReerReer";

            _SqlInsert = @"INSERT dbo.reer (reer_mandant, reer_reer, reer_bez, reer_memo,   reer_editor, reer_editdat) VALUES (@ReerMandant, @ReerReer, @ReerBez, @ReerMemo,   @ReerEditor, @ReerEditdat)";

        }


        protected override void _PruefeSchluesselFelder(Reer element)
        {
            // Blank codes and tenants of zero or less raise an ArgumentException without a
            // message.
            if (element.reer_mandant <= 0 || String.IsNullOrWhiteSpace(element.reer_reer))
            {
                throw new ArgumentException();
            }
        }


        public override Reer ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Reer objekt = new Reer();
            objekt.reer_mandant = (byte)datensatz["reer_mandant"];
            objekt.reer_reer = ((string)datensatz["reer_reer"]).Trim();
            objekt.reer_bez = ((string)datensatz["reer_bez"]).Trim();
            // Only reer_memo is null-checked. A NULL in any other column read here makes its cast
            // throw InvalidCastException.
            objekt.reer_memo = datensatz["reer_memo"] == DBNull.Value ? null : ((string)datensatz["reer_memo"]).Trim();
            objekt.reer_editor = (short)datensatz["reer_editor"];
            objekt.reer_editdat = (DateTime)datensatz["reer_editdat"];
            objekt.Status = ElementStatus.OriginalGelesen;
            return objekt;
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Reer element)
        {                        
            // Covers every parameter name used by both _SqlInsert and _SqlUpdate.
            return new IDataParameter[] {                                   
Abfragen.ErzeugeParameter("@ReerMandant", element.reer_mandant),
Abfragen.ErzeugeParameter("@ReerReer", element.reer_reer),
Abfragen.ErzeugeParameter("@ReerBez", element.reer_bez),
Abfragen.ErzeugeParameter("@ReerMemo", element.reer_memo),
Abfragen.ErzeugeParameter("@ReerEditor", element.reer_editor),
Abfragen.ErzeugeParameter("@ReerEditdat", element.reer_editdat),
                                        };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Reer element)
        {
            return new IDataParameter[] {                 
Abfragen.ErzeugeParameter("@ReerMandant", element.reer_mandant),
Abfragen.ErzeugeParameter("@ReerReer", element.reer_reer)
                                        };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Reer element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new ReerPruefung.
            AktuelleFehlermeldungen = new ReerPruefung().Pruefe(element);
        }
        #endregion Methoden


    }
}
