/*
 * Reads and maintains the program version table dbo.versionipos and reads the newest entry of
 * dbo.versionDBIPOS. Generated statements provide select, insert, update and delete keyed on main
 * version, sub version and revision. Extra statements add a short list and two "current version"
 * queries. Both current-version queries first check that their table exists, so on a database
 * without it they return no rows. The public readers then return empty objects. Both public
 * readers check the server parameter and call _Initialisiere before reading the statement fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class VersioniposMapper : DatenMapper<Versionipos>, IVersioniposMapper
    {
        /// <summary>
        /// Filled in _DefiniereZusaetzlicheSqlStatements together with the short list.
        /// </summary>
        private string _SqlSelectAktuelleVersion;
        private string _SqlSelectAktuelleDbVersion;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.versionipos ";

            _SqlSelectAktuelleVersion = @"
IF EXISTS (SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[versionipos]') AND type in (N'U'))
BEGIN
	SELECT TOP 1 [versionipos_hauptversion], [versionipos_unterversion], [versionipos_revision], [versionipos_versionsdatum],
		RIGHT('00' + CONVERT(VARCHAR(2), versionipos_Hauptversion) ,2) + '.' +
	   LEFT(RIGHT('0000' + CONVERT(VARCHAR(4), versionipos_unterversion) ,4) ,2) + '.' +
	   RIGHT('0000' + CONVERT(VARCHAR(4), versionipos_unterversion) ,2) + '.' +
	   CONVERT(VARCHAR(4), versionipos_revision) AS Version
	  FROM dbo.versionipos ORDER BY [versionipos_versionsdatum] DESC
END ";

            // Newest row by versiondbipos_date. No display string is built here; only the four
            // number columns are returned.
            _SqlSelectAktuelleDbVersion = @"
IF EXISTS (SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[versionDBIPOS]') AND type in (N'U'))
BEGIN
  SELECT TOP 1 [versiondbipos_Hauptversion]
      ,[versiondbipos_Unterversion]
      ,[versiondbipos_Buildnummer]
      ,[versiondbipos_Revision] 
	  FROM [dbo].[versionDBIPOS] ORDER BY [versiondbipos_date] DESC
END ";
        }
        public Versionipos HoleAktuelleVersion(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();
            // Runs without parameters. The query filters by nothing but the table's existence and
            // TOP 1.
            ObservableCollection<Versionipos> liste = _FuehreSqlStatementAus(serverParameter, _SqlSelectAktuelleVersion);
            if (liste == null || !liste.Any())
            {
                // An empty list covers both a missing table and an empty table.
                return new Versionipos();
            }
            return liste.First();
        }

        /// <summary>
        /// Uses its own reader loop because the rows map to VersionDbIpos, not to the mapper's own
        /// Versionipos type.
        /// </summary>
        public VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);
            _Initialisiere();

            try
            {
                ObservableCollection<VersionDbIpos> liste = new ObservableCollection<VersionDbIpos>();
                // The query takes no parameters, so an empty array is passed and the text runs as
                // plain SQL.
                using (IDataReader reader = Abfragen.ErstelleReader(serverParameter, _SqlSelectAktuelleDbVersion, new IDataParameter[0], CommandType.Text))
                {
                    while (reader.Read())
                    {
                        liste.Add(_ErzeugeVersionDbIpos(reader));
                    }
                    reader.Close();
                }
                // First() throws InvalidOperationException when no row came back, e.g. when
                // versionDBIPOS does not exist. That lands in the catch below.
                return liste.First();
            }
            catch (Exception e)
            {
                // The error is added to the mapper's current error messages instead of being
                // thrown. The caller then receives the empty object below.
                _ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + e.Message);
            }
            return new VersionDbIpos();
        }

        /// <summary>
        /// Maps all four version parts as Int16.
        /// </summary>
        private VersionDbIpos _ErzeugeVersionDbIpos(IDataRecord datensatz)
        {
            return new VersionDbIpos
            {
                versiondbipos_Hauptversion = _ErmittleWert<Int16>(datensatz, "versiondbipos_Hauptversion"),
                versiondbipos_Unterversion = _ErmittleWert<Int16>(datensatz, "versiondbipos_Unterversion"),
                versiondbipos_Buildnummer = _ErmittleWert<Int16>(datensatz, "versiondbipos_Buildnummer"),
                versiondbipos_Revision = _ErmittleWert<Int16>(datensatz, "versiondbipos_Revision")
            };
        }

        public override Versionipos ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Version is read from the "version" column, which only the current-version query
            // builds through its alias. Status Unveraendert marks the object as unchanged since
            // loading.
            Versionipos element = new Versionipos
            {
                versionipos_hauptversion = _ErmittleWert<Int16>(datensatz, "versionipos_hauptversion"), 
                versionipos_unterversion = _ErmittleWert<Int16>(datensatz, "versionipos_unterversion"), 
                versionipos_revision = _ErmittleWert<Int16>(datensatz, "versionipos_revision"), 
                versionipos_editor = _ErmittleWert<Int16>(datensatz, "versionipos_editor"), 
                versionipos_editdat = _ErmittleWert<DateTime>(datensatz, "versionipos_editdat"), 
                versionipos_versionsdatum = _ErmittleWert<DateTime>(datensatz, "versionipos_versionsdatum"),
                Version = _ErmittleWert<string>(datensatz, "version"),
                Status = ElementStatus.Unveraendert
            };
            return element;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // No mandant condition, unlike per-mandant tables: one version table serves the whole
            // database.
            _SqlSelectAlle = @"SELECT * FROM dbo.versionipos ";

            _SqlSelectEinen = @"SELECT * FROM dbo.versionipos 
WHERE versionipos_hauptversion = @VersioniposHauptversion 
  AND versionipos_unterversion = @VersioniposUnterversion 
  AND versionipos_revision = @VersioniposRevision";

            _SqlDelete = @"DELETE FROM dbo.versionipos 
WHERE versionipos_hauptversion = @VersioniposHauptversion 
  AND versionipos_unterversion = @VersioniposUnterversion 
  AND versionipos_revision = @VersioniposRevision";

            // Only editor and the two dates change. The three key columns identify the row and
            // stay fixed.
            _SqlUpdate = @" UPDATE dbo.versionipos 
   SET versionipos_editor = @VersioniposEditor,
       versionipos_editdat = @VersioniposEditdat,
       versionipos_versionsdatum = @VersioniposVersionsdatum
WHERE versionipos_hauptversion = @VersioniposHauptversion 
  AND versionipos_unterversion = @VersioniposUnterversion 
  AND versionipos_revision = @VersioniposRevision";

            _SqlInsert = @"INSERT dbo.versionipos 
  (versionipos_hauptversion, versionipos_unterversion, versionipos_revision, versionipos_editor, 
  versionipos_editdat, versionipos_versionsdatum
) VALUES (
@VersioniposHauptversion, @VersioniposUnterversion, @VersioniposRevision, @VersioniposEditor, 
  @VersioniposEditdat, @VersioniposVersionsdatum)";

            // Carries no condition of its own, in contrast to mappers whose tables are split by
            // mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.versionipos ";
        }

        protected override void _PruefeSchluesselFelder(Versionipos element)
        {
            // Rejects any element whose main version, sub version or revision is zero or negative,
            // e.g. revision 0, with a bare ArgumentException.
            if (element.versionipos_hauptversion <= 0 || element.versionipos_unterversion <= 0 || element.versionipos_revision <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Six parameters whose names match the placeholders in both the insert and the update
        /// statement.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Versionipos element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@VersioniposHauptversion", element.versionipos_hauptversion),
                Abfragen.ErzeugeParameter("@VersioniposUnterversion", element.versionipos_unterversion),
                Abfragen.ErzeugeParameter("@VersioniposRevision", element.versionipos_revision),
                Abfragen.ErzeugeParameter("@VersioniposEditor", element.versionipos_editor),
                Abfragen.ErzeugeParameter("@VersioniposEditdat", element.versionipos_editdat),
                Abfragen.ErzeugeParameter("@VersioniposVersionsdatum", element.versionipos_versionsdatum)
            };
        }

        /// <summary>
        /// Only the three key parts, which are all the delete statement uses.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Versionipos element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@VersioniposHauptversion", element.versionipos_hauptversion),
                Abfragen.ErzeugeParameter("@VersioniposUnterversion", element.versionipos_unterversion),
                Abfragen.ErzeugeParameter("@VersioniposRevision", element.versionipos_revision)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Versionipos element)
        {
            // Replaces the current error list with the result of VersioniposPruefung for this
            // element.
            AktuelleFehlermeldungen = new VersioniposPruefung().Pruefe(element);
        }
   }
}
