/*
 * Maps dbo.guta rows for one Mandant; each row has an integer key, a text guta_nummer and a
 * description. The mapper also proposes the next free number. The base DatenMapper<Guta> runs the
 * statements set here and uses ErzeugeDatenObjektAus to build objects. It binds values from the
 * two parameter-list methods and validates through GutaPruefung. For new elements, the key is
 * passed on as the inserted key.
 */
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutaMapper : DatenMapper<Guta>, IGutaMapper
    {
        /// <summary>
        /// The query returns the lowest number before a gap, not the largest number.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Only numbers with no letters and below 999999 count. The query keeps those whose
            // value + 1, as text, is not also in the table, and takes the smallest. For example,
            // numbers 1, 2, 3, 7 give 3.
            _SqlSelectMaxKennzeichen = "\r\nSELECT ISNULL(MIN(CONVERT(INT, guta_nummer)), 0)     \r\n  FROM dbo.guta   \r\n WHERE guta_mandant = @Mandant     \r\n   AND PATINDEX('%[A-Za-z]%', guta_nummer) = 0  \r\n   AND (PATINDEX('%[A-Za-z]%', guta_nummer) > 0 OR CONVERT(INT, guta.guta_nummer) < 999999)\r\n   AND NOT EXISTS(SELECT guta_mandant from dbo.guta A where A.guta_mandant = guta.guta_mandant AND A.guta_nummer = CONVERT(VARCHAR(6), CONVERT(INT, guta.guta_nummer) + 1))";
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameter = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            };

            // The scalar is cast straight to int; ISNULL turns an empty result into 0.
            var naechsteNummer = (int) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, System.Data.CommandType.Text);
            // The gap start plus one is the proposal. With 1, 2, 3, 7 stored it returns "4"; with
            // no numeric rows it returns "1".
            naechsteNummer++;
            return naechsteNummer.ToString(CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Guta element)
        {
            AktuelleFehlermeldungen = new GutaPruefung().Pruefe(element);

            if (element.Status == ElementStatus.Neu)
            {
                // Insert sends guta_key_guta explicitly, so a new element's key is already set
                // here. It is reported as invariant-culture text.
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.guta_key_guta.ToString(CultureInfo.InvariantCulture);
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.guta WHERE guta_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.guta WHERE guta_key_guta = @GutaKeyGuta   AND guta_mandant = @GutaMandant";
            _SqlDelete = "DELETE FROM dbo.guta WHERE guta_key_guta = @GutaKeyGuta   AND guta_mandant = @GutaMandant";
            _SqlUpdate = " UPDATE dbo.guta    SET guta_nummer = @GutaNummer,        guta_Bez = @GutaBez,        guta_editor = @GutaEditor,        guta_Editdat = @GutaEditdat WHERE guta_key_guta = @GutaKeyGuta   AND guta_mandant = @GutaMandant";
            _SqlInsert = "INSERT dbo.guta (guta_key_guta, guta_mandant, guta_nummer, guta_Bez,   guta_editor, guta_Editdat) VALUES (@GutaKeyGuta, @GutaMandant, @GutaNummer, @GutaBez,   @GutaEditor, @GutaEditdat)";
        }

        protected override void _PruefeSchluesselFelder(Guta element)
        {
            // Only the Mandant is checked: 0 throws. The key guta_key_guta is not checked.
            if (element.guta_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override Guta ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
        {
            var model = new Guta();

            // These are direct casts, so every column must hold a value of that exact type. A NULL
            // column throws InvalidCastException.
            model.guta_key_guta = (int)datensatz["guta_key_guta"];
            model.guta_mandant = (byte)datensatz["guta_mandant"];
            // Trim removes surrounding whitespace from the number and description text.
            model.guta_nummer = ((string)datensatz["guta_nummer"]).Trim();
            model.guta_bez = ((string)datensatz["guta_Bez"]).Trim();
            model.guta_editor = (short)datensatz["guta_editor"];
            model.guta_editdat = (System.DateTime)datensatz["guta_Editdat"];

            model.Status = ElementStatus.Gespeichert;

            return model;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Guta element)
        {
            // The names match the placeholders in _SqlInsert and _SqlUpdate.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@GutaKeyGuta", element.guta_key_guta),
                Abfragen.ErzeugeParameter("@GutaMandant", element.guta_mandant),
                Abfragen.ErzeugeParameter("@GutaNummer", element.guta_nummer),
                Abfragen.ErzeugeParameter("@GutaBez", element.guta_bez),
                Abfragen.ErzeugeParameter("@GutaEditor", element.guta_editor),
                Abfragen.ErzeugeParameter("@GutaEditdat", element.guta_editdat),
            };

            return parameterliste;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Guta element)
        {
            // Key and Mandant together identify the row for _SqlSelectEinen and _SqlDelete.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@GutaKeyGuta", element.guta_key_guta),
                Abfragen.ErzeugeParameter("@GutaMandant", element.guta_mandant),
            };

            return parameterliste;
        }
    }
}
