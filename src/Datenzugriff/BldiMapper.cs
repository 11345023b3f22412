/*
 * Maps rows of dbo.bldi to Bldi objects and back by supplying the SQL texts, parameter lists, row
 * reader, key check and validation hook that the DatenMapper<Bldi> base works with. A row is
 * identified by three columns together: the mandant plus the two int keys diku and blgk.
 * Statements that act on a whole mandant take @Mandant. Statements that act on one row take the
 * three @Bldi… parameters, which both parameter-list methods supply.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BldiMapper : DatenMapper<Bldi>, IBldiMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Only the mandant column is selected and filtered, so every returned row carries the
            // value passed as @Mandant.
            _SqlSelectKurzliste = "SELECT bldi_mandant FROM dbo.bldi WHERE bldi_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.bldi WHERE bldi_mandant = @Mandant";
            // Select-one, delete and update all match on the same three-column WHERE clause.
            _SqlSelectEinen = "SELECT * FROM dbo.bldi WHERE bldi_mandant = @BldiMandant " +
                              "  AND bldi_key_diku = @BldiKeyDiku " +
                              "  AND bldi_key_blgk = @BldiKeyBlgk";
            _SqlDelete = "DELETE FROM dbo.bldi WHERE bldi_mandant = @BldiMandant " +
                         "  AND bldi_key_diku = @BldiKeyDiku " +
                         "  AND bldi_key_blgk = @BldiKeyBlgk";
            // Only the three key columns are named, and each is set to the value its own WHERE
            // condition matches, so a matched row keeps the same values.
            _SqlUpdate = " UPDATE dbo.bldi SET bldi_mandant = @BldiMandant, bldi_key_diku = @BldiKeyDiku, bldi_key_blgk = @BldiKeyBlgk " +
                         " WHERE bldi_mandant = @BldiMandant " +
                         "  AND bldi_key_diku = @BldiKeyDiku " +
                         "  AND bldi_key_blgk = @BldiKeyBlgk";
            _SqlInsert = @"INSERT dbo.bldi (bldi_mandant, bldi_key_diku, bldi_key_blgk) VALUES (@BldiMandant, @BldiKeyDiku, @BldiKeyBlgk)";
            // Removes every row of one mandant at once, using @Mandant rather than the single-row
            // @BldiMandant name.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.bldi WHERE bldi_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Bldi element)
        {
            // Only the mandant is checked, and a value of 0 is rejected; the two int keys may take
            // any value.
            if (element.bldi_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override Bldi ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Bldi bldi = new Bldi();
            // Column names must match the SELECT * result: the mandant is read as a byte, the keys
            // as int.
            bldi.bldi_mandant = _ErmittleWert<byte>(datensatz, "bldi_mandant");
            bldi.bldi_key_diku = _ErmittleWert<int>(datensatz, "bldi_key_diku");
            bldi.bldi_key_blgk = _ErmittleWert<int>(datensatz, "bldi_key_blgk");
            bldi.Status = ElementStatus.Original;
            return bldi;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Bldi element)
        {
            // The save and delete lists are identical, since insert, update and delete all use the
            // same three parameter names.
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@BldiMandant", element.bldi_mandant),
                           Abfragen.ErzeugeParameter("@BldiKeyDiku", element.bldi_key_diku),
                           Abfragen.ErzeugeParameter("@BldiKeyBlgk", element.bldi_key_blgk),
                       };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Bldi element)
        {
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@BldiMandant", element.bldi_mandant),
                           Abfragen.ErzeugeParameter("@BldiKeyDiku", element.bldi_key_diku),
                           Abfragen.ErzeugeParameter("@BldiKeyBlgk", element.bldi_key_blgk),
                       };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Bldi element)
        {
            // The result of BldiPruefung replaces any earlier AktuelleFehlermeldungen instead of
            // adding to them.
            AktuelleFehlermeldungen = new BldiPruefung().Pruefe(element);
        }
    }
}
