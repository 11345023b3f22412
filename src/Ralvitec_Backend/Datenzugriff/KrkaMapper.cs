/*
 * Reads and writes rows of dbo.krka as Krka objects for one tenant (krka_mandant). The overrides
 * give the DatenMapper base its SQL text, key check, parameter lists, row conversion and
 * validation. Single-row statements are keyed on krka_kartentyp together with krka_mandant.
 * HoleNeuesKennzeichen runs the gap query that _DefiniereZusaetzlicheSqlStatements stores, so that
 * method must have run first.
 */
namespace ElvoNex.Datenzugriff
{
    using GlobaleDefinitionen;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;


    public class KrkaMapper : DatenMapper<Krka>, IKrkaMapper
    {

        #region Felder 
        /// <summary>
        /// Gap query text. It is null until _DefiniereZusaetzlicheSqlStatements assigns it, and the
        /// query returns a MIN, not a maximum.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;
        #endregion Felder 
        #region Methoden

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Keeps the tenant's letter-free codes below 999 whose value plus one is not stored as
            // a code, then takes the smallest. With codes 1, 2 and 5 the candidates are 2 and 5,
            // giving 2; with no such codes, ISNULL gives 0. The successor test compares against
            // the plain decimal text of value + 1.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, krka_kartentyp)), 0)     
  FROM dbo.krka   
 WHERE krka_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', krka_kartentyp) = 0  
   AND (PATINDEX('%[A-Za-z]%', krka_kartentyp) > 0 OR CONVERT(INT, krka.krka_kartentyp) < 999)
   AND NOT EXISTS(SELECT krka_mandant from dbo.krka A where A.krka_mandant = krka.krka_mandant AND A.krka_kartentyp = CONVERT(VARCHAR(3), CONVERT(INT, krka.krka_kartentyp) + 1))";
        }


        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            IDataParameter[] Parameterliste = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // ISNULL keeps the scalar an INT even when no row qualifies, so the unboxing cast
            // meets no DBNull.
            int nachster = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, Parameterliste, CommandType.Text);
            // The proposal is one past the found code: 2 becomes 3, and the empty case 0 becomes
            // 1.
            nachster += 1;
            return nachster.ToString(CultureInfo.InvariantCulture);
        }


        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.krka WHERE krka_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.krka WHERE krka_kartentyp = @KrkaKartentyp   AND krka_mandant = @KrkaMandant";

            _SqlDelete = @"DELETE FROM dbo.krka WHERE krka_kartentyp = @KrkaKartentyp   AND krka_mandant = @KrkaMandant";

            // Only non-key columns change. The WHERE clause uses the element's current key, so a
            // changed krka_kartentyp targets another row instead of renaming this one.
            _SqlUpdate = @" UPDATE dbo.krka    SET krka_bez = @KrkaBez,        krka_provsatz = @KrkaProvsatz,        krka_editor = @KrkaEditor,        krka_editdat = @KrkaEditdat WHERE krka_kartentyp = @KrkaKartentyp   AND krka_mandant = @KrkaMandant";

            _SqlInsert = @"INSERT dbo.krka (krka_kartentyp, krka_mandant, krka_bez, krka_provsatz,   krka_editor, krka_editdat) VALUES (@KrkaKartentyp, @KrkaMandant, @KrkaBez, @KrkaProvsatz,   @KrkaEditor, @KrkaEditdat)";

        }


        protected override void _PruefeSchluesselFelder(Krka element)
        {
            // Rejects a blank or whitespace-only card type and a tenant of zero or less; the
            // exception carries no message.
            if (String.IsNullOrWhiteSpace(element.krka_kartentyp) || element.krka_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }


        public override Krka ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Krka objekt = new Krka();
            // Strings are trimmed of surrounding spaces. The direct casts throw
            // InvalidCastException if one of these columns holds NULL, unlike the checked krka_bez
            // and krka_provsatz.
            objekt.krka_kartentyp = ((string)datensatz["krka_kartentyp"]).Trim();
            objekt.krka_mandant = (byte)datensatz["krka_mandant"];
            objekt.krka_bez = datensatz["krka_bez"] == DBNull.Value ? null : ((string)datensatz["krka_bez"]).Trim();
            objekt.krka_provsatz = datensatz["krka_provsatz"] == DBNull.Value ? (Decimal?)null : (Decimal)datensatz["krka_provsatz"];
            objekt.krka_editor = (short)datensatz["krka_editor"];
            objekt.krka_editdat = (DateTime)datensatz["krka_editdat"];
            objekt.Status = ElementStatus.OriginalGelesen;
            return objekt;
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Krka element)
        {                        
            // One list serves both insert and update, since it names every parameter that either
            // statement uses.
            return new IDataParameter[] {                                   
Abfragen.ErzeugeParameter("@KrkaKartentyp", element.krka_kartentyp),
Abfragen.ErzeugeParameter("@KrkaMandant", element.krka_mandant),
Abfragen.ErzeugeParameter("@KrkaBez", element.krka_bez),
Abfragen.ErzeugeParameter("@KrkaProvsatz", element.krka_provsatz),
Abfragen.ErzeugeParameter("@KrkaEditor", element.krka_editor),
Abfragen.ErzeugeParameter("@KrkaEditdat", element.krka_editdat),
                                        };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Krka element)
        {
            return new IDataParameter[] {                 
Abfragen.ErzeugeParameter("@KrkaKartentyp", element.krka_kartentyp),
Abfragen.ErzeugeParameter("@KrkaMandant", element.krka_mandant)
                                        };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Krka element)
        {
            // Each call replaces the previous messages with the result of a fresh KrkaPruefung.
            AktuelleFehlermeldungen = new KrkaPruefung().Pruefe(element);
        }
        #endregion Methoden


    }
}
