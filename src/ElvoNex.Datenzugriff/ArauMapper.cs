/*
 * Maps rows of the arau table to Arau objects and back, and supplies the SQL text the DatenMapper
 * base class runs for it. The key has three parts, arau_mandant, arau_position and arau_key_gebe,
 * so each single-row statement and the delete parameter list carry all three. Every column is a
 * byte, and only arau_element and arau_spalte can be changed by an update. Validation is handed to
 * ArauPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArauMapper : DatenMapper<Arau>, IArauMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste = @"SELECT arau_mandant FROM dbo.arau WHERE arau_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle   = @"SELECT * FROM dbo.arau WHERE arau_mandant = @Mandant";
            // All three key columns are needed to address exactly one row. Leaving one out would
            // match several rows.
            this._SqlSelectEinen  = @"SELECT * FROM dbo.arau WHERE arau_mandant = @ArauMandant   AND arau_position = @ArauPosition   AND arau_key_gebe = @ArauKeyGebe";
            this._SqlDelete       = @"DELETE FROM dbo.arau WHERE arau_mandant = @ArauMandant   AND arau_position = @ArauPosition   AND arau_key_gebe = @ArauKeyGebe";
            this._SqlUpdate       = @" UPDATE dbo.arau    SET arau_element = @ArauElement,        arau_spalte = @ArauSpalte WHERE arau_mandant = @ArauMandant   AND arau_position = @ArauPosition   AND arau_key_gebe = @ArauKeyGebe";
            this._SqlInsert       = @"INSERT dbo.arau (arau_mandant, arau_position, arau_key_gebe, arau_element,   arau_spalte) VALUES (@ArauMandant, @ArauPosition, @ArauKeyGebe, @ArauElement,   @ArauSpalte)";
            this._SqlDeleteFuerFilter = @"DELETE FROM dbo.arau WHERE arau_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Arau element)
        {
            // All three keys are bytes, so this rejects a row when any of them is 0, for example
            // Mandant 2, Position 0, Gebe 5.
            if (element.arau_mandant <= 0 || element.arau_position <= 0 || element.arau_key_gebe <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// All five columns are read as non-nullable bytes.
        /// </summary>
        public override Arau ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var arau = new Arau();
            arau.arau_mandant = base._ErmittleWert<byte>(datensatz, "arau_mandant");
            arau.arau_position = base._ErmittleWert<byte>(datensatz, "arau_position");
            arau.arau_key_gebe = base._ErmittleWert<byte>(datensatz, "arau_key_gebe");
            arau.arau_element = base._ErmittleWert<byte>(datensatz, "arau_element");
            arau.arau_spalte = base._ErmittleWert<byte>(datensatz, "arau_spalte");
            arau.Status = ElementStatus.Aktuell;
            return arau;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Arau element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArauMandant", element.arau_mandant),
                Abfragen.ErzeugeParameter("@ArauPosition", element.arau_position),
                Abfragen.ErzeugeParameter("@ArauKeyGebe", element.arau_key_gebe),
                Abfragen.ErzeugeParameter("@ArauElement", element.arau_element),
                Abfragen.ErzeugeParameter("@ArauSpalte", element.arau_spalte)
            };
        }

        /// <summary>
        /// Carries exactly the three key placeholders used in _SqlDelete.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Arau element)
        {
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArauMandant", element.arau_mandant),
                Abfragen.ErzeugeParameter("@ArauPosition", element.arau_position),
                Abfragen.ErzeugeParameter("@ArauKeyGebe", element.arau_key_gebe)
            };
        }

        /// <summary>
        /// Replaces the current error list with the result of ArauPruefung.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Arau element)
        {
            this.AktuelleFehlermeldungen = new ArauPruefung().Pruefe(element);
        }
    }
}
