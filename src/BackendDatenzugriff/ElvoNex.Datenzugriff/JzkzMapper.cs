/*
 * Maps dbo.jzkz rows, which are byte-numbered entries with a description for each Mandant. It also
 * proposes the next free number. The base DatenMapper<Jzkz> runs the statements defined here and
 * builds objects through ErzeugeDatenObjektAus. It binds values from the two parameter-list
 * methods and validates with JzkzPruefung. HoleNeuesKennzeichen uses its own gap-search query and
 * adds one to the result.
 */
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class JzkzMapper : DatenMapper<Jzkz>, IJzkzMapper
    {
        private string _SqlSelectMaxKennzeichen;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list holds only the Mandant column.
            _SqlSelectKurzliste = "SELECT jzkz_mandant FROM dbo.jzkz WHERE jzkz_mandant = @Mandant";
            // Finds the smallest jzkz_jzkz whose successor is not in the table for that Mandant.
            // For example, 1, 2, 4 gives 2. With no rows, ISNULL makes it 0.
            _SqlSelectMaxKennzeichen = "\r\nSELECT ISNULL(MIN(jzkz_jzkz), 0)     \r\n  FROM dbo.jzkz   \r\n WHERE jzkz_Mandant = @Mandant     \r\n   AND NOT EXISTS(SELECT jzkz_Mandant from dbo.jzkz A where A.jzkz_Mandant = jzkz.jzkz_Mandant AND A.jzkz_jzkz = jzkz.jzkz_jzkz + 1)";
        }

        public byte HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameter = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
            };

            // The scalar is cast directly to byte.
            var naechsteNummer = (byte) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, System.Data.CommandType.Text);
            // For example, 1, 2, 4 stored gives 3, and an empty table gives 1.
            naechsteNummer++;
            return naechsteNummer;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.jzkz WHERE jzkz_mandant = @Mandant";
            // The key is Mandant plus jzkz_jzkz. Update changes only the description and the edit
            // fields.
            _SqlSelectEinen = "SELECT * FROM dbo.jzkz WHERE jzkz_mandant = @JzkzMandant   AND jzkz_jzkz = @JzkzJzkz";
            _SqlDelete = "DELETE FROM dbo.jzkz WHERE jzkz_mandant = @JzkzMandant   AND jzkz_jzkz = @JzkzJzkz";
            _SqlUpdate = " UPDATE dbo.jzkz    SET jzkz_bez = @JzkzBez,        jzkz_editor = @JzkzEditor,        jzkz_editdat = @JzkzEditdat WHERE jzkz_mandant = @JzkzMandant   AND jzkz_jzkz = @JzkzJzkz";
            _SqlInsert = "INSERT dbo.jzkz (jzkz_mandant, jzkz_jzkz, jzkz_bez, jzkz_editor,   jzkz_editdat) VALUES (@JzkzMandant, @JzkzJzkz, @JzkzBez, @JzkzEditor,   @JzkzEditdat)";
        }

        protected override void _PruefeSchluesselFelder(Jzkz element)
        {
            // Only the Mandant is checked: 0 throws an ArgumentException with no message.
            if (element.jzkz_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override Jzkz ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
        {
            var model = new Jzkz();

            // Values are read by the model's property names, so column names must equal those
            // names.
            model.jzkz_mandant = _ErmittleWert<byte>(datensatz, nameof(Jzkz.jzkz_mandant));
            model.jzkz_jzkz = _ErmittleWert<byte>(datensatz, nameof(Jzkz.jzkz_jzkz));
            model.jzkz_bez = _ErmittleWert<string>(datensatz, nameof(Jzkz.jzkz_bez));
            model.jzkz_editor = _ErmittleWert<short>(datensatz, nameof(Jzkz.jzkz_editor));
            model.jzkz_editdat = _ErmittleWert<System.DateTime>(datensatz, nameof(Jzkz.jzkz_editdat));

            // Loaded objects are marked as stored.
            model.Status = ElementStatus.Gespeichert;

            return model;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Jzkz element)
        {
            // The names match the placeholders in _SqlInsert and _SqlUpdate.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@JzkzMandant", element.jzkz_mandant),
                Abfragen.ErzeugeParameter("@JzkzJzkz", element.jzkz_jzkz),
                Abfragen.ErzeugeParameter("@JzkzBez", element.jzkz_bez),
                Abfragen.ErzeugeParameter("@JzkzEditor", element.jzkz_editor),
                Abfragen.ErzeugeParameter("@JzkzEditdat", element.jzkz_editdat),
            };

            return parameterliste;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Jzkz element)
        {
            // Only the two key columns, as needed by _SqlSelectEinen and _SqlDelete.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@JzkzMandant", element.jzkz_mandant),
                Abfragen.ErzeugeParameter("@JzkzJzkz", element.jzkz_jzkz),
            };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Jzkz element)
        {
            AktuelleFehlermeldungen = new JzkzPruefung().Pruefe(element);
        }
    }
}
