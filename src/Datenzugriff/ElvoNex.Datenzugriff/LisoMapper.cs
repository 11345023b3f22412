using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Funktionen für den Zugriff auf die Tabelle Liso.
    /// </summary>
    public class LisoMapper : DatenMapper<Liso>, ILisoMapper
    {
        #region Fields

        #endregion Fields

        /// <summary>
        /// Fügt zusätzliche Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The liso table has no client column, so the short list and every other statement
            // work on all rows.
            _SqlSelectKurzliste = "SELECT * FROM dbo.liso ";
        }

        /// <summary>
        /// Fügt generierte Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.liso ";
            // A country is identified by its name together with both ISO codes, and the update
            // changes only liso_EU. Because there is no client filter, _SqlDeleteFuerFilter
            // empties the whole table.
            _SqlSelectEinen = "SELECT * FROM dbo.liso "
    + "WHERE liso_land_bez = @LisoLandBez "
    + "  AND liso_iso_code_2 = @LisoIsoCode2 "
    + "  AND liso_iso_code_3 = @LisoIsoCode3"; _SqlDelete = "DELETE FROM dbo.liso "
    + "WHERE liso_land_bez = @LisoLandBez "
    + "  AND liso_iso_code_2 = @LisoIsoCode2 "
    + "  AND liso_iso_code_3 = @LisoIsoCode3"; _SqlUpdate = ""
    + " UPDATE dbo.liso "
    + "   SET liso_EU = @LisoEU "
    + "WHERE liso_land_bez = @LisoLandBez "
    + "  AND liso_iso_code_2 = @LisoIsoCode2 "
    + "  AND liso_iso_code_3 = @LisoIsoCode3"; _SqlInsert = ""
    + "INSERT dbo.liso ("
    + "    liso_land_bez,"
    + "    liso_iso_code_2,"
    + "    liso_iso_code_3,"
    + "    liso_EU"
    + ") VALUES ("
    + "    @LisoLandBez,"
    + "    @LisoIsoCode2,"
    + "    @LisoIsoCode3,"
    + "    @LisoEU"
    + ")"; _SqlDeleteFuerFilter = ""
    + "DELETE FROM dbo.liso ";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des übergebenen Datenobjektes.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Liso element)
        {
            // All three key strings must be non-blank. A single blank key string throws.
            if (string.IsNullOrWhiteSpace(element.liso_land_bez) || string.IsNullOrWhiteSpace(element.liso_iso_code_2) || string.IsNullOrWhiteSpace(element.liso_iso_code_3))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem übergebenen Datensatz.
        /// </summary>
        /// <param name="datensatz">Zu konvertierender Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Liso ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Liso();

            element.liso_land_bez = _ErmittleWert<string>(datensatz, "liso_land_bez");
            element.liso_iso_code_2 = _ErmittleWert<string>(datensatz, "liso_iso_code_2");
            element.liso_iso_code_3 = _ErmittleWert<string>(datensatz, "liso_iso_code_3");
            // The column is named liso_EU, while the property is named liso_eu. The column name
            // must stay as it is here and in the statements.
            element.liso_eu = _ErmittleWert<bool>(datensatz, "liso_EU");

            element.Status = ElementStatus.Geladen;

            return element;
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Speicherung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Liso element)
        {
            // This array feeds both _SqlInsert and _SqlUpdate, so its parameter names must match
            // both statements.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@LisoLandBez", element.liso_land_bez),
                Abfragen.ErzeugeParameter("@LisoIsoCode2", element.liso_iso_code_2),
                Abfragen.ErzeugeParameter("@LisoIsoCode3", element.liso_iso_code_3),
                Abfragen.ErzeugeParameter("@LisoEU", element.liso_eu)
            };
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Löschung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Liso element)
        {
            // The three key strings match the WHERE clause of _SqlDelete.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@LisoLandBez", element.liso_land_bez),
                Abfragen.ErzeugeParameter("@LisoIsoCode2", element.liso_iso_code_2),
                Abfragen.ErzeugeParameter("@LisoIsoCode3", element.liso_iso_code_3)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebenen Element.
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Liso element)
        {
            AktuelleFehlermeldungen = new LisoPruefung().Pruefe(element);
        }
    }
}
