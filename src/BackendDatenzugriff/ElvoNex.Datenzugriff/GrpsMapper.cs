/*
 * Reads and writes rows of the dbo.grps table for one Mandant; each row belongs to a grps_gg group
 * and sits at a grps_pos_ref position. The base DatenMapper<Grps> runs the SQL texts set in the
 * two _Definiere... overrides. It builds objects with ErzeugeDatenObjektAus and binds values from
 * the two _ErstelleParameterListe... methods. The public load methods add more queries. Some go
 * through the agru table to find the grps_gg values for an agru key. Others group rows by grps_gg
 * to count them or to find the highest position.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GrpsMapper : DatenMapper<Grps>, IGrpsMapper
    {
        private string _SelectFuerEineGroesse;
        private string _SqlSelectPassendeGroessengaenge;
        /// <summary>
        /// Returns one row per grps_gg, holding only that group's highest grps_pos_ref.
        /// </summary>
        private string _SqlSelectGroessteGroessePerGroessenGang;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The <<PlatzhalterWhere>> marker is part of the text, and results are sorted by
            // grps_int_pos.
            _SqlSelectAlle = "SELECT * FROM dbo.grps WHERE grps_mandant = @Mandant <<PlatzhalterWhere>> ORDER BY grps_int_pos";

            _SqlSelectKurzliste = "SELECT grps_mandant FROM dbo.grps WHERE grps_mandant = @Mandant";

            // The sub-select can return more than one grps_gg, so one position number can match
            // several rows.
            _SelectFuerEineGroesse = "\r\nSELECT * FROM dbo.grps \r\nWHERE grps_mandant = @Mandant \r\n AND grps_gg IN (SELECT agru_gg FROM dbo.agru WHERE agru_mandant = @Mandant AND agru_key_agru = @KeyAgru)\r\n AND grps_pos_ref = @PosRef\r\n";

            // The {0} is not a string.Format slot: HolePassendeGroessengaenge swaps it with a
            // plain Replace. Only groups with exactly that many rows after filtering remain, and
            // each such group comes back as one row.
            _SqlSelectPassendeGroessengaenge = "\r\nSELECT grps_gg, COUNT(*) FROM dbo.grps\r\nWHERE grps_mandant = @Mandant \r\n<<PlatzhalterWhere>>\r\nGROUP BY grps_gg Having COUNT(*) = {0}\r\nORDER BY grps_gg\r\n";

            // MAX is aliased as grps_pos_ref so the column has the same name that
            // ErzeugeDatenObjektAus looks up with nameof(Grps.grps_pos_ref).
            _SqlSelectGroessteGroessePerGroessenGang = "SELECT grps_gg,  MAX(grps_pos_ref) AS grps_pos_ref\r\nFROM dbo.grps\r\nWHERE grps_mandant = @Mandant\r\nGROUP BY grps_gg";
        }

        /// <summary>
        /// Loads every position of every group linked to the given agru key, with no sort order
        /// set.
        /// </summary>
        public ObservableCollection<Grps> LadeArtikelgroessen(ServerParameter serverParameter, int keyAgru)
        {
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
            };

            return _FuehreSqlStatementAus(serverParameter, parameterliste,
                "SELECT * FROM dbo.grps WHERE grps_mandant=@Mandant AND grps_gg IN (SELECT agru_gg FROM dbo.agru WHERE agru_mandant=@Mandant AND agru_key_agru=@KeyAgru)");
        }

        public Grps LadeGroesse(ServerParameter serverParameter, int keyAgru, byte groesse)
        {
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                Abfragen.ErzeugeParameter("@PosRef", groesse),
            };

            var ergebnisListe = _FuehreSqlStatementAus(serverParameter, parameterliste, _SelectFuerEineGroesse);
            // Returns null when no row matches. If several groups match, it takes the first row,
            // and the SQL sets no order for that.
            return ergebnisListe.FirstOrDefault();
        }

        public IList<Grps> HolePassendeGroessengaenge(ServerParameter serverParameter,
            IList<Filterkriterium> filterkriterien, int anzahlGroessen)
        {
            // For example, anzahlGroessen 8 gives "HAVING COUNT(*) = 8". The invariant culture
            // keeps the number's text the same on any server locale. The statement still carries
            // <<PlatzhalterWhere>> when it goes to _HoleAlleFuerFilter together with the filter
            // criteria.
            var sqlStatement = _SqlSelectPassendeGroessengaenge.Replace("{0}", anzahlGroessen.ToString(CultureInfo.InvariantCulture));
            return base._HoleAlleFuerFilter(serverParameter, filterkriterien, sqlStatement);
        }

        public IList<Grps> HoleGroessteGroessePerGroessenGang(ServerParameter serverParameter)
        {
            return base._FuehreSqlStatementAus(serverParameter, _SqlSelectGroessteGroessePerGroessenGang);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The key is made of Mandant, grps_gg and grps_pos_ref. These three are the parameters
            // the select, delete and update need.
            _SqlSelectEinen = "SELECT * FROM dbo.grps WHERE grps_mandant = @GrpsMandant   AND grps_gg = @GrpsGg   AND grps_pos_ref = @GrpsPosRef";
            _SqlDelete = "DELETE FROM dbo.grps WHERE grps_mandant = @GrpsMandant   AND grps_gg = @GrpsGg   AND grps_pos_ref = @GrpsPosRef";
            _SqlUpdate = " UPDATE dbo.grps    SET grps_int_pos = @GrpsIntPos,        grps_groesse = @GrpsGroesse,        grps_druck = @GrpsDruck,        grps_editor = @GrpsEditor,        grps_editdat = @GrpsEditdat,        grps_originalgroesse = @GrpsOriginalgroesse WHERE grps_mandant = @GrpsMandant   AND grps_gg = @GrpsGg   AND grps_pos_ref = @GrpsPosRef";
            _SqlInsert = "INSERT dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_int_pos,   grps_groesse, grps_druck, grps_editor, grps_editdat,   grps_originalgroesse) VALUES (@GrpsMandant, @GrpsGg, @GrpsPosRef, @GrpsIntPos,   @GrpsGroesse, @GrpsDruck, @GrpsEditor, @GrpsEditdat,   @GrpsOriginalgroesse)";

            // Deletes by @Mandant only, not by the @Grps... key names used by the other
            // statements.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.grps WHERE grps_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Grps element)
        {
            // All three key columns must be set: Mandant and position must not be 0, and the group
            // must not be blank. If any is missing, an ArgumentException with no message is
            // thrown.
            if (element.grps_mandant <= 0 ||
                string.IsNullOrWhiteSpace(element.grps_gg) ||
                element.grps_pos_ref <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        public override Grps ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
        {
            var modell = new Grps();

            modell.grps_mandant = _ErmittleWert<byte>(datensatz, nameof(Grps.grps_mandant));
            modell.grps_gg = _ErmittleWert<string>(datensatz, nameof(Grps.grps_gg));
            modell.grps_pos_ref = _ErmittleWert<byte>(datensatz, nameof(Grps.grps_pos_ref));
            modell.grps_int_pos = _ErmittleWert<byte>(datensatz, nameof(Grps.grps_int_pos));
            modell.grps_groesse = _ErmittleWert<string>(datensatz, nameof(Grps.grps_groesse));
            modell.grps_druck = _ErmittleWert<string>(datensatz, nameof(Grps.grps_druck));
            modell.grps_editor = _ErmittleWert<short>(datensatz, nameof(Grps.grps_editor));
            modell.grps_editdat = _ErmittleWert<System.DateTime>(datensatz, nameof(Grps.grps_editdat));
            modell.grps_originalgroesse = _ErmittleWert<string>(datensatz, nameof(Grps.grps_originalgroesse));

            // Marks the object as already stored, so it is not treated as new.
            modell.Status = ElementStatus.Gespeichert;

            return modell;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Grps element)
        {
            // The names match the placeholders in _SqlInsert and _SqlUpdate. The key values go
            // into the WHERE clause of the update.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@GrpsMandant", element.grps_mandant),
                Abfragen.ErzeugeParameter("@GrpsGg", element.grps_gg),
                Abfragen.ErzeugeParameter("@GrpsPosRef", element.grps_pos_ref),
                Abfragen.ErzeugeParameter("@GrpsIntPos", element.grps_int_pos),
                Abfragen.ErzeugeParameter("@GrpsGroesse", element.grps_groesse),
                Abfragen.ErzeugeParameter("@GrpsDruck", element.grps_druck),
                Abfragen.ErzeugeParameter("@GrpsEditor", element.grps_editor),
                Abfragen.ErzeugeParameter("@GrpsEditdat", element.grps_editdat),
                Abfragen.ErzeugeParameter("@GrpsOriginalgroesse", element.grps_originalgroesse),
            };

            return parameterliste;
        }

        protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(Grps element)
        {
            // Only the three key values are needed, matching _SqlSelectEinen and _SqlDelete.
            var parameterliste = new[]
            {
                Abfragen.ErzeugeParameter("@GrpsMandant", element.grps_mandant),
                Abfragen.ErzeugeParameter("@GrpsGg", element.grps_gg),
                Abfragen.ErzeugeParameter("@GrpsPosRef", element.grps_pos_ref),
            };

            return parameterliste;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Grps element)
        {
            // A new GrpsPruefung is created on each call, and its result replaces the current
            // error messages.
            AktuelleFehlermeldungen = new GrpsPruefung().Pruefe(element);
        }
    }
}
