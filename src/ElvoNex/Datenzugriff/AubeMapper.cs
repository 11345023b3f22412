/*
 * Reads and writes dbo.aube rows per mandant. HoleDistinct lists each aube_key_berechtigung once
 * through the inherited filter query. Writing uses _SqlInsert and the mandant-wide delete, and
 * validation messages come from AubePruefung.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Datenmapper zur Abwicklung von Datenanfragen der Anwendungsschicht
    /// </summary>
    public class AubeMapper : DatenMapper<Aube>, IAubeMapper
    {
        /// <summary>
        /// Distinct query for HoleDistinct, assigned alongside the generated statements.
        /// </summary>
        private string SqlSelectDistinct;

        #region Basisklassenimplementierung

        /// <summary>
        /// Empty, so no key field of Aube is rejected.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Aube element) { }

        /// <summary>
        /// Definiert Abfragen, die vom generischen Datenmapper aus den Metadaten generiert werden können.
        /// In diesem Fall wird auch die Abfrage der Aube-Datensätze deklariert.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.aube WHERE aube_mandant = @Mandant";
            // aube_key_bero, aube_editor and aube_edidat are replaced by the constant 0, so
            // DISTINCT effectively groups on the Berechtigung key within the mandant. Example: key
            // 'X' stored with bero 3 and 5 yields one row with aube_key_bero 0.
            SqlSelectDistinct = @"SELECT DISTINCT aube_key_berechtigung, 0 as aube_key_bero, aube_mandant, 0 as aube_editor, 0 as aube_edidat FROM dbo.aube WHERE dbo.aube.aube_mandant=@Mandant";
            _SqlInsert = @"INSERT INTO dbo.aube (aube_key_berechtigung, aube_key_bero, aube_mandant, aube_editor, aube_edidat) VALUES (@AubeKeyBerechtigung, @AubeKeyBero, @AubeMandant, @AubeEditor, @AubeEdidat)";
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.aube WHERE aube_mandant = @Mandant";
        }

        public override Aube ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads only the key, Bero and mandant. Editor and edit date stay at their defaults,
            // so the distinct query's constant editor columns are not needed here.
            return new Aube
            {
                aube_key_berechtigung = _ErmittleWert<string>(datensatz, "aube_key_berechtigung"),
                aube_key_bero = _ErmittleWert<int>(datensatz, "aube_key_bero"),
                aube_mandant = _ErmittleWert<byte>(datensatz, "aube_mandant")
            };
        }

        public ObservableCollection<Aube> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // The caller's filter criteria go to the inherited _HoleAlleFuerFilter together with
            // the distinct query.
            return _HoleAlleFuerFilter(parameter, filterkriterien,SqlSelectDistinct);
        }

        /// <summary>
        /// No delete-by-key statement is defined here, so there is nothing to bind.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aube element) { return new IDataParameter[0]; }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aube element)
        {
            // One parameter per placeholder of _SqlInsert.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AubeKeyBerechtigung", element.aube_key_berechtigung),
                Abfragen.ErzeugeParameter("@AubeKeyBero", element.aube_key_bero),
                Abfragen.ErzeugeParameter("@AubeMandant", element.aube_mandant),
                Abfragen.ErzeugeParameter("@AubeEditor", element.aube_editor),
                Abfragen.ErzeugeParameter("@AubeEdidat", element.aube_edidat)
            };
        }

        /// <summary>
        /// Prüft, ob sämtliche Daten im Element gültig sind, und erzeugt eine entsprechende Fehlerliste.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Aube element) { AktuelleFehlermeldungen = new AubePruefung().Pruefe(element); }

        #endregion
    }
}
