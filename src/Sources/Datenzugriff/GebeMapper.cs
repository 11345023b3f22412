/*
 * Loads, inserts, updates and deletes gebe rows, keyed by gebe_key_gebe and gebe_mandant. The SQL
 * text is set in the _Definiere hooks, the parameter lists fill the matching @ placeholders, and
 * rows read back become Gebe objects marked Geaendert. Validation beyond the key check is done by
 * GebePruefung.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GebeMapper : DatenMapper<Gebe>, IGebeMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste = "SELECT gebe_mandant FROM dbo.gebe WHERE gebe_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = @"SELECT * FROM dbo.gebe WHERE gebe_mandant = @Mandant";

            // The key is the byte gebe_key_gebe together with the client; the list statement above
            // filters by client only.
            this._SqlSelectEinen = @"SELECT * FROM dbo.gebe WHERE gebe_key_gebe = @GebeKeyGebe 
  AND gebe_mandant = @GebeMandant";

            this._SqlDelete = @"DELETE FROM dbo.gebe
 WHERE gebe_key_gebe = @GebeKeyGebe 
   AND gebe_mandant = @GebeMandant";

            // Updates gebe_Fedas, gebe_len_wgru, the description and the editor stamp. Both key
            // columns stay fixed in the WHERE clause.
            this._SqlUpdate = @" UPDATE dbo.gebe
   SET gebe_Fedas = @GebeFedas,
       gebe_len_wgru = @GebeLenWgru,
       gebe_Bez = @GebeBez,
       gebe_editor = @GebeEditor,
       gebe_editdat = @GebeEditdat
 WHERE gebe_key_gebe = @GebeKeyGebe 
   AND gebe_mandant = @GebeMandant";

            this._SqlInsert = @"INSERT dbo.gebe (gebe_key_gebe, gebe_mandant, gebe_Fedas, gebe_len_wgru,
  gebe_Bez, gebe_editor, gebe_editdat)
VALUES (@GebeKeyGebe, @GebeMandant, @GebeFedas, @GebeLenWgru,
  @GebeBez, @GebeEditor, @GebeEditdat)";

            // Removes all gebe rows of the client in @Mandant.
            this._SqlDeleteFuerFilter = "DELETE FROM dbo.gebe WHERE gebe_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Gebe element)
        {
            // Both key parts are bytes, so <= 0 rejects exactly the value 0. For example,
            // gebe_key_gebe = 0 throws ArgumentException even when the client is set.
            if (element.gebe_key_gebe <= 0 || element.gebe_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        #region IDatenMapper Members

        public override Gebe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Gebe element = new Gebe();

            element.gebe_key_gebe = _ErmittleWert<Byte>(datensatz, "gebe_key_gebe");
            element.gebe_mandant = _ErmittleWert<Byte>(datensatz, "gebe_mandant");
            // gebe_Fedas and gebe_len_wgru are read into nullable types, unlike the key and editor
            // columns.
            element.gebe_fedas = _ErmittleWert<Boolean?>(datensatz, "gebe_Fedas");
            element.gebe_len_wgru = _ErmittleWert<Byte?>(datensatz, "gebe_len_wgru");
            element.gebe_bez = _ErmittleWert<string>(datensatz, "gebe_Bez");
            element.gebe_editor = _ErmittleWert<Int16>(datensatz, "gebe_editor");
            element.gebe_editdat = _ErmittleWert<DateTime>(datensatz, "gebe_editdat");
            element.Status = ElementStatus.Geaendert;
            return element;
        }

        /// <summary>
        /// Holds seven values, one for each placeholder in _SqlInsert; _SqlUpdate uses the same
        /// seven names.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Gebe element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@GebeKeyGebe", element.gebe_key_gebe),
                Abfragen.ErzeugeParameter("@GebeMandant", element.gebe_mandant),
                Abfragen.ErzeugeParameter("@GebeFedas", element.gebe_fedas),
                Abfragen.ErzeugeParameter("@GebeLenWgru", element.gebe_len_wgru),
                Abfragen.ErzeugeParameter("@GebeBez", element.gebe_bez),
                Abfragen.ErzeugeParameter("@GebeEditor", element.gebe_editor),
                Abfragen.ErzeugeParameter("@GebeEditdat", element.gebe_editdat)
            };
        }

        /// <summary>
        /// Holds just the two key parts used by _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Gebe element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@GebeKeyGebe", element.gebe_key_gebe),
                Abfragen.ErzeugeParameter("@GebeMandant", element.gebe_mandant)
            };
        }

        /// <summary>
        /// Each call replaces AktuelleFehlermeldungen with what GebePruefung reports for the
        /// element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Gebe element)
        {
            this.AktuelleFehlermeldungen = new GebePruefung().Pruefe(element);
        }

        #endregion
    }
}
