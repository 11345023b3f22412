/*
 * Maps dbo.land rows to Land objects for the base mapper and adds a query for the highest
 * land_landnr of a mandant. _DefiniereZusaetzlicheSqlStatements gives the full list a join on
 * dbo.spra, so its rows carry spra_bez, which ErzeugeDatenObjektAus copies into SprachBezeichnung
 * when it is not null. ErmittleMaxLandLandNummer runs the MAX query and reads the result through
 * the same row mapping. Insert, update and delete bind parameters whose names match the
 * statements, keyed on land_mandant and land_landnr.
 */
using System;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LandMapper : DatenMapper<Land>, ILandMapper
    {
        /// <summary>
        /// Yields a single column aliased land_landnr, so the maximum arrives in the usual Land
        /// property.
        /// </summary>
        protected string _SqlSelectMaxLandNr;

        protected string _SqlSelectAlleMitSprache;
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Inner join: a land whose land_spr has no dbo.spra match is left out of this list.
            // The generated method also assigns _SqlSelectAlle and _SqlSelectKurzliste, so
            // whichever of the two runs last decides the text.
            _SqlSelectAlle = @"SELECT dbo.land.*, spra_bez FROM dbo.land JOIN dbo.spra ON spra_spr = land_spr WHERE land_mandant = @Mandant";
            _SqlSelectKurzliste = @"SELECT land_mandant FROM dbo.land WHERE land_mandant = @Mandant";
            _SqlSelectMaxLandNr = @"SELECT MAX(land_landnr) AS land_landnr FROM dbo.land WHERE land_mandant = @Mandant";
        }

        public decimal ErmittleMaxLandLandNummer(ServerParameter serverParameter)
        {
            var parameter = new[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant)
            };

            var laender = _HoleElementeFuer(serverParameter, _SqlSelectMaxLandNr, parameter);

            if (laender != null && laender.Any())
            {
                return laender.First().land_landnr;
            }

            return 0;
        }
        /// <summary>
        /// These texts select plain dbo.land rows without spra_bez; their key columns are
        /// land_mandant and land_landnr, matching the parameter names used for saving and deleting.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SQL-Statements

            #region _SqlSelectAlle

            // Select Statement mit Fromliste aber ohne Where-Bedinungen
            _SqlSelectAlle = 
                @"SELECT * FROM dbo.land WHERE land_mandant = @Mandant";

            #endregion
            #region _SqlSelectKurzliste

            // Select Statement mit kleinerem Ergebnissatz
            _SqlSelectKurzliste = 
                @"SELECT * FROM dbo.land WHERE land_mandant = @Mandant";

            #endregion
            #region _SqlSelectEinen

            // Select Statement mit Fromliste und Where-Bedinung auf alle Schlüsselfelder.
            _SqlSelectEinen = 
                @"SELECT * FROM dbo.land WHERE land_mandant = @LandMandant   AND land_landnr = @LandLandnr";

            #endregion
            #region _SqlDelete

            // Delete Statement mit Where-Bedinung auf alle Schlüsselfelder.
            _SqlDelete = 
                @"DELETE FROM dbo.land WHERE land_mandant = @LandMandant   AND land_landnr = @LandLandnr";

            #endregion
            #region _SqlUpdate

            // Update Statement mit Where-Bedinung auf alle Schlüsselfelder und update aller änderbaren Felder.
            _SqlUpdate = 
                @" UPDATE dbo.land    SET land_land = @LandLand,        land_bez = @LandBez,        land_spr = @LandSpr,        land_typ = @LandTyp,        land_editor = @LandEditor,        land_editdat = @LandEditdat,        land_waer = @LandWaer,        land_ust_kennz = @LandUstKennz,        land_ust_laenge = @LandUstLaenge,        land_Kfz = @LandKfz,        land_UST_Kurz = @LandUSTKurz,        land_UST_Bez = @LandUSTBez,        land_UST_Format = @LandUSTFormat,        land_iso = @LandIso WHERE land_mandant = @LandMandant   AND land_landnr = @LandLandnr";

            #endregion
            #region _SqlInsert

            // Insert Statements mit allen Tabellenfeldern.
            _SqlInsert = 
                @"INSERT dbo.land (land_mandant, land_land, land_bez, land_spr,   land_landnr, land_typ, land_editor, land_editdat,   land_waer, land_ust_kennz, land_ust_laenge, land_Kfz,   land_UST_Kurz, land_UST_Bez, land_UST_Format, land_iso) VALUES (@LandMandant, @LandLand, @LandBez, @LandSpr,   @LandLandnr, @LandTyp, @LandEditor, @LandEditdat,   @LandWaer, @LandUstKennz, @LandUstLaenge, @LandKfz,   @LandUSTKurz, @LandUSTBez, @LandUSTFormat, @LandIso)";

            #endregion

            #endregion
        }


        #region Implementierung der speziellen Mapper-Eigenschaften und -Methoden

        /// <summary>
        /// Only land_mandant is checked, and it must be above zero; land_landnr, the second key
        /// column, is not checked here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Land element)
        {
            if (element.land_mandant <= 0)
            {
                // Der Mandant muss groesser null sein.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt eine Instanz vom Typ Land als Datenobjekt aus der Datenbankabfrage
        /// </summary>
        /// <param name="datensatz">Ein Ergebnissatz aus der Datenbank.</param>
        /// <returns>Eine Instanz von Land.</returns>
        public override Land ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Columns are read by name, so the SELECT must supply them. land_ust_laenge may be
            // null, and land_Kfz and the land_UST_ columns are spelled here as in the SQL texts,
            // not as the properties.
            Land datenobjekt = new Land();

            datenobjekt.land_mandant = _ErmittleWert<byte>(datensatz, "land_mandant");
            datenobjekt.land_land = _ErmittleWert<string>(datensatz, "land_land");
            datenobjekt.land_bez = _ErmittleWert<string>(datensatz, "land_bez");
            datenobjekt.land_spr = _ErmittleWert<string>(datensatz, "land_spr");
            datenobjekt.land_landnr = _ErmittleWert<decimal>(datensatz, "land_landnr");
            datenobjekt.land_typ = _ErmittleWert<byte>(datensatz, "land_typ");
            datenobjekt.land_editor = _ErmittleWert<short>(datensatz, "land_editor");
            datenobjekt.land_editdat = _ErmittleWert<DateTime>(datensatz, "land_editdat");
            datenobjekt.land_waer = _ErmittleWert<string>(datensatz, "land_waer");
            datenobjekt.land_ust_kennz = _ErmittleWert<string>(datensatz, "land_ust_kennz");
            datenobjekt.land_ust_laenge = _ErmittleWert<short?>(datensatz, "land_ust_laenge");
            datenobjekt.land_kfz = _ErmittleWert<string>(datensatz, "land_Kfz");
            datenobjekt.land_ust_kurz = _ErmittleWert<string>(datensatz, "land_UST_Kurz");
            datenobjekt.land_ust_bez = _ErmittleWert<string>(datensatz, "land_UST_Bez");
            datenobjekt.land_ust_format = _ErmittleWert<string>(datensatz, "land_UST_Format");
            datenobjekt.land_iso = _ErmittleWert<string>(datensatz, "land_iso");

            datenobjekt.Status = ElementStatus.Geladen;

            var ergebnis = datenobjekt;

            // Wenn SprachBezeichnung im Ergebnissatz enthalten, zuweisen
            string sprachBezeichnung = _ErmittleWert<string>(datensatz, "spra_bez");
            // A null value leaves SprachBezeichnung as the new Land holds it; only the joined
            // _SqlSelectAlle text selects spra_bez.
            if (sprachBezeichnung != null) ergebnis.SprachBezeichnung = sprachBezeichnung;

            return ergebnis;
        }

        /// <summary>
        /// Erstellt die Liste der zu verwendenden SQL-Parameter für das Speicher-Statement.
        /// </summary>
        /// <param name="element">Das zu speichernde Datenobjekt.</param>
        /// <returns>Eine Liste von SQL-Parmetern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Land element)
        {
            // The sixteen parameters serve both _SqlInsert and _SqlUpdate; the update uses
            // land_mandant and land_landnr only in its WHERE clause, so it never changes those
            // two.
            IDataParameter[] parameterShema = new IDataParameter[] {
                Abfragen.ErzeugeParameter("@LandMandant", element.land_mandant),
                Abfragen.ErzeugeParameter("@LandLand", element.land_land),
                Abfragen.ErzeugeParameter("@LandBez", element.land_bez),
                Abfragen.ErzeugeParameter("@LandSpr", element.land_spr),
                Abfragen.ErzeugeParameter("@LandLandnr", element.land_landnr),
                Abfragen.ErzeugeParameter("@LandTyp", element.land_typ),
                Abfragen.ErzeugeParameter("@LandEditor", element.land_editor),
                Abfragen.ErzeugeParameter("@LandEditdat", element.land_editdat),
                Abfragen.ErzeugeParameter("@LandWaer", element.land_waer),
                Abfragen.ErzeugeParameter("@LandUstKennz", element.land_ust_kennz),
                Abfragen.ErzeugeParameter("@LandUstLaenge", element.land_ust_laenge),
                Abfragen.ErzeugeParameter("@LandKfz", element.land_kfz),
                Abfragen.ErzeugeParameter("@LandUSTKurz", element.land_ust_kurz),
                Abfragen.ErzeugeParameter("@LandUSTBez", element.land_ust_bez),
                Abfragen.ErzeugeParameter("@LandUSTFormat", element.land_ust_format),
                Abfragen.ErzeugeParameter("@LandIso", element.land_iso)
            };

            return parameterShema;
        }

        /// <summary>
        /// Erstellt die Liste der zu verwendenden SQL-Parameter für das Lösch-Statement.
        /// </summary>
        /// <param name="element">Das zu löschende Datenobjekt.</param>
        /// <returns>Eine Liste von SQL-Parmetern.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Land element)
        {
            // Binds the two key columns used by _SqlDelete.
            IDataParameter[] parameterShema = new IDataParameter[] {
                Abfragen.ErzeugeParameter("@LandMandant", element.land_mandant),
                Abfragen.ErzeugeParameter("@LandLandnr", element.land_landnr)
            };

            return parameterShema;
        }

        /// <summary>
        /// Führt die Prüfungen auf dieses Mapper-Element durch und setzt
        /// die aktuellen Fehlermeldungen.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Land element)
        {
            // Replaces AktuelleFehlermeldungen with the result of LandPruefung.Pruefe.
            LandPruefung pruefung = new LandPruefung();
            AktuelleFehlermeldungen = pruefung.Pruefe(element);
        }

        #endregion
    }
}
