/*
 * Maps rows of dbo.mapl to Mapl objects and adds queries that mark, per marketplace, whether
 * dbo.ampl links it to a given agru/aaus pair or to a list of agru keys. The generated SQL and
 * parameter overrides serve the base DatenMapper<Mapl> for single-row access keyed on mandant,
 * marketplace key and name. The extra statements are built in _DefiniereZusaetzlicheSqlStatements
 * and kept in fields. The public Hole methods run them through _FuehreSqlStatementAus or
 * _HoleAlleFuerFilter. Every result row becomes a Mapl in ErzeugeDatenObjektAus, which also reads
 * the computed mapl_aktiv flag and ampl_key_agru.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Mapper für Marktplätze
    /// </summary>
    public class MaplMapper : DatenMapper<Mapl>, IMaplMapper
    {
        /// <summary>
        /// Query text for HoleAlleMaplAktivUndNichtAktiv, set in
        /// _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        protected string _SqlSelectAlleMitMaplAktive;
        /// <summary>
        /// Query template for HoleAktiveMarktplaetzeFuerDieArtikel; it still holds the
        /// &lt;&lt;PlatzhalterKeyAgru&gt;&gt; marker, which is replaced per call.
        /// </summary>
        private string _SqlHoleMarkplaetzeFuerArtikel;
        /// <summary>
        /// Query text for HoleAlleAktiveMaplsFuerFilter, containing the
        /// &lt;&lt;PlatzhalterWhere&gt;&gt; marker.
        /// </summary>
        protected string _SqlSelectAlleAktiveMaplFuerFilter;

        #region Datenzugriffsmethoden

        /// <summary>
        /// Definiert die zusätzlichen SQL-Statements für die Klasse Mapl
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT mapl_mandant FROM dbo.mapl WHERE mapl_mandant = @Mandant";

            // The agru and aaus conditions sit in the ON clause, not in WHERE, so every
            // marketplace of the client stays in the result and only the flag varies. Example:
            // with marketplaces 1, 2 and 3 and a single ampl row (agru 10, aaus 1, mapl 2), the
            // parameters 10 and 1 yield mapl_aktiv 0, 1, 0.
            _SqlSelectAlleMitMaplAktive =
@"
SELECT dbo.mapl.*, CASE WHEN ampl_key_agru IS NULL THEN 0 ELSE 1 END AS mapl_aktiv
FROM dbo.mapl
LEFT JOIN dbo.ampl ON mapl_key_mapl = ampl_key_mapl
AND mapl_mandant = ampl_mandant
AND ampl_key_agru = @AmplKeyAgru
AND ampl_key_aaus = @AmplKeyAaus
WHERE mapl_mandant = @Mandant";

            // The marketplace key is taken from four characters of aein_key_aein starting at
            // position 6, converted to int. Because mapl and ampl are inner-joined and
            // ampl_key_agru must be in the list, mapl_aktiv comes out as 1 on every row.
            _SqlHoleMarkplaetzeFuerArtikel =
@"
SELECT mapl_mandant, mapl_key_mapl, mapl_bezeichnung, ampl_key_agru,
       CASE WHEN ampl_key_agru IS NULL THEN 0
       ELSE 1
       END AS mapl_aktiv
 FROM dbo.aein WITH (NOLOCK)
 LEFT JOIN dbo.aeik WITH (NOLOCK) ON aeik_mandant = aein_mandant
                                 AND aeik_key_aeik = aein_key_aeik
 JOIN dbo.mapl WITH (NOLOCK) ON mapl_mandant = aein_mandant
                            AND mapl_key_mapl = CONVERT(int, SUBSTRING(aein_key_aein, 6, 4))
 JOIN dbo.ampl WITH (NOLOCK) ON ampl_mandant = mapl_mandant
                            AND ampl_key_mapl = mapl_key_mapl
WHERE aein_mandant = @Mandant
AND aein_kontext = @Kontext
AND aein_key_aein LIKE '%mapl_%'
AND aeik_bezeichnung = @AeikBezeichnung
AND ampl_key_agru IN (<<PlatzhalterKeyAgru>>)
ORDER BY ampl.ampl_key_agru";

            // mapl_aktiv is fixed at 1. The LEFT JOIN returns one row per linked agru, so a
            // marketplace with several links appears several times, and one without links appears
            // once with ampl_key_agru NULL.
            _SqlSelectAlleAktiveMaplFuerFilter =
@"
SELECT mapl.*, ampl_key_agru, 1 AS mapl_aktiv
FROM dbo.mapl WITH (NOLOCK)
LEFT JOIN dbo.ampl WITH (NOLOCK) ON mapl_key_mapl = ampl_key_mapl
AND mapl_mandant = ampl_mandant
WHERE mapl_mandant = @Mandant
<<PlatzhalterWhere>>
ORDER BY ampl_key_agru";
        }

        /// <summary>
        /// Gibt alle <see cref="Mapl"/>s zurück
        /// </summary>
        /// <param name="serverParameter">Die serverParameter</param>
        /// <param name="keyAgru">Der keyAgru</param>
        /// <param name="keyAaus">Der keyAaus</param>
        /// <returns>Alle <see cref="Mapl"/>s</returns>
        public IList<Mapl> HoleAlleMaplAktivUndNichtAktiv(ServerParameter serverParameter, Int32 keyAgru, byte keyAaus)
        {
            // Builds the three parameters expected by _SqlSelectAlleMitMaplAktive; the result
            // holds every marketplace of the client, each with its flag.
            IDataParameter[] parameter = this._ErstelleParameterFuerMaplMitAmpl(serverParameter, keyAgru, keyAaus);

            return _FuehreSqlStatementAus(serverParameter, parameter, _SqlSelectAlleMitMaplAktive);
        }

        /// <summary>
        /// Gibt alle aktiven <see cref="Mapl"/>s anhand des übergebenen Filterkriteriums zurück
        /// </summary>
        /// <param name="serverParameter">Die serverParameter</param>
        /// <param name="filterkriterium">Das Filterkriterium</param>
        /// <returns>Alle aktiven <see cref="Mapl"/>s</returns>
        public IList<Mapl> HoleAlleAktiveMaplsFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterium)
        {
            // The statement still containing <<PlatzhalterWhere>> is handed as it is to
            // _HoleAlleFuerFilter, together with the criteria.
            return _HoleAlleFuerFilter(serverParameter, filterkriterium, _SqlSelectAlleAktiveMaplFuerFilter);
        }

        private IDataParameter[] _ErstelleParameterFuerMaplMitAmpl(ServerParameter serverParameter, Int32 keyAgru, byte keyAaus)
        {
            var parameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                    Abfragen.ErzeugeParameter("@AmplKeyAgru", keyAgru),
                                    Abfragen.ErzeugeParameter("@AmplKeyAaus", keyAaus)
                                };
            return parameter;
        }


        /// <summary>
        /// Gibt die aktiven <see cref="Mapl"/>s zurück
        /// </summary>
        /// <param name="parameter">Das serverParameter-Objekt</param>
        /// <param name="kontext">Der Kontext</param>
        /// <param name="spaltenDefinition">Die Spaltendefinition</param>
        /// <param name="keyAgruListe">Die keyAgru-Liste</param>
        /// <returns>Die aktiven <see cref="Mapl"/>s</returns>
        public IList<Mapl> HoleAktiveMarktplaetzeFuerDieArtikel(ServerParameter parameter, string kontext, string spaltenDefinition, IList<int> keyAgruListe)
        {
            // An empty list would turn the placeholder into "IN ()", which is not valid SQL, so an
            // empty result is returned without querying.
            if (keyAgruListe.Count == 0)
            {
                return new List<Mapl>();
            }

            // The agru keys are integers and are written directly into the SQL text, e.g. [5, 12]
            // becomes "5,12" and the condition reads IN (5,12).
            string keyAuebergabe = String.Join(",", keyAgruListe);

            var sql = _SqlHoleMarkplaetzeFuerArtikel.Replace("<<PlatzhalterKeyAgru>>", keyAuebergabe);

            // Only client, context and column definition are passed as real parameters; the agru
            // list is already part of the SQL text.
            var sqlParameter = new IDataParameter[]
                                   {
                                       Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                       Abfragen.ErzeugeParameter("@Kontext", kontext),
                                       Abfragen.ErzeugeParameter("@AeikBezeichnung", spaltenDefinition)
                                   };

            var liste = _FuehreSqlStatementAus(parameter, sqlParameter, sql);

            // A null result from _FuehreSqlStatementAus is turned into an empty list, so callers
            // always get a list.
            if (liste != null)
            {
                // ToList copies the rows into a new List<Mapl>.
                return liste.ToList();
            }
            else
            {
                return new List<Mapl>();
            }
        }

        /// <summary>
        /// Gibt eine DatenAbbildung aus der aktuellen Position in der IDataRecord-Datenmenge zurück
        /// </summary>
        /// <param name="datensatz">Die Datenmenge mit den Werten des neuen Elementes</param>
        /// <returns>Die erzeugte Abbildung</returns>
        public override Mapl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Mapl maplElement = new Mapl();

            // mapl_aktiv and ampl_key_agru are produced by the join queries above, not by the
            // plain SELECT * statements on dbo.mapl.
            maplElement.mapl_mandant =  this._ErmittleWert<byte>(datensatz, "mapl_mandant");
            maplElement.mapl_key_mapl =  this._ErmittleWert<Int32>(datensatz, "mapl_key_mapl");
            maplElement.mapl_bezeichnung =  this._ErmittleWert<String>(datensatz, "mapl_bezeichnung");
            maplElement.mapl_default_aktiv =  this._ErmittleWert<bool>(datensatz, "mapl_default_aktiv");
            maplElement.mapl_aktiv = this._ErmittleWert<bool>(datensatz, "mapl_aktiv");
            maplElement.ampl_key_agru = this._ErmittleWert<Int32>(datensatz, "ampl_key_agru");
            // A freshly read element is marked unchanged because its values come straight from the
            // database.
            maplElement.Status = ElementStatus.Unveraendert;
            return maplElement;
        }
        #endregion

        #region Dynamische Sql-Definition

        /// <summary>
        /// Definiert die generierten SQL-Statements
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.mapl WHERE " +"mapl_mandant = @Mandant";
            // Mandant, marketplace key and name together identify a row in select, delete and
            // update.
            _SqlSelectEinen = "SELECT * FROM dbo.mapl WHERE mapl_mandant = @MaplMandant " +
  "  AND mapl_key_mapl = @MaplKeyMapl " +
  "  AND mapl_bezeichnung = @MaplBezeichnung";
            _SqlDelete = "DELETE FROM dbo.mapl WHERE mapl_mandant = @MaplMandant " +
  "  AND mapl_key_mapl = @MaplKeyMapl " +
  "  AND mapl_bezeichnung = @MaplBezeichnung";
            // The update changes only mapl_default_aktiv; since the name is part of the WHERE
            // clause, a changed name addresses a different row.
            _SqlUpdate = " UPDATE dbo.mapl " +"   SET mapl_default_aktiv = @MaplDefaultAktiv " +
"WHERE mapl_mandant = @MaplMandant " +
  "  AND mapl_key_mapl = @MaplKeyMapl " +
  "  AND mapl_bezeichnung = @MaplBezeichnung";
            _SqlInsert =
  "INSERT dbo.mapl (" +
  "mapl_mandant, mapl_key_mapl, mapl_bezeichnung, mapl_default_aktiv) " +
"VALUES (" +
  "@MaplMandant, @MaplKeyMapl, @MaplBezeichnung, @MaplDefaultAktiv)";
            // Bulk deletion removes all marketplaces of the client in @Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.mapl WHERE mapl_mandant = @Mandant";
        }
        #endregion

        /// <summary>
        /// Prüft, ob alle Schlüsselfelder gültige Inhalte haben. Ist das nicht der Fall, wird eine Ausnahme erzeut
        /// </summary>
        /// <param name="element">Das zuprüfende Element</param>
        protected override void _PruefeSchluesselFelder(Mapl element)
        {
            // Pflichtfelder müssen ausgefüllt werden
            if (element.mapl_mandant  <= 0 || string.IsNullOrWhiteSpace(element.mapl_bezeichnung) )
            {
                // Throws when mapl_mandant is 0 or when the name is null, empty or blank;
                // mapl_key_mapl itself is not checked.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt die Parameter der zu speichernden Klasse
        /// </summary>
        /// <param name="element">Die zu speichernden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Mapl element)
        {
            // Supplies all four columns for insert and update under the exact placeholder names
            // those statements use.
            return new IDataParameter[]
            {
          /* 1 */  Abfragen.ErzeugeParameter("@MaplMandant",  element.mapl_mandant),
          /* 2 */  Abfragen.ErzeugeParameter("@MaplKeyMapl",  element.mapl_key_mapl),
          /* 3 */  Abfragen.ErzeugeParameter("@MaplBezeichnung",  element.mapl_bezeichnung),
          /* 4 */  Abfragen.ErzeugeParameter("@MaplDefaultAktiv",  element.mapl_default_aktiv)
            };
        }

        /// <summary>
        /// Erzeugt die Parameter der zu löschenden Klasse
        /// </summary>
        /// <param name="element">Die zu löschenden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Mapl element)
        {
            // Only the three key values are passed, matching the WHERE clause of the delete
            // statement; mapl_default_aktiv is not needed.
            return new IDataParameter[]
            {
                /* 1 */  Abfragen.ErzeugeParameter("@MaplMandant",  element.mapl_mandant),
          /* 2 */  Abfragen.ErzeugeParameter("@MaplKeyMapl",  element.mapl_key_mapl),
          /* 3 */  Abfragen.ErzeugeParameter("@MaplBezeichnung",  element.mapl_bezeichnung)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen mit den Fehlermeldungen des Elementes
        /// </summary>
        /// <param name="element">Das Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Mapl element)
        {
            // Replaces the current error messages with MaplPruefung's result for this element.
            AktuelleFehlermeldungen = new MaplPruefung().Pruefe(element);
        }
    }
}
