/*
 * Maps rows of the dbo.sais table, keyed by Mandant and season key, to Sais objects and back. The
 * two Definiere methods fill the SQL string fields. The overrides give the DatenMapper<Sais> base
 * the key check, the record conversion and the parameter arrays. ErmittleSaisonsNachOptionen runs
 * an extra select that joins the jzkz table and keeps only the season keys a database function
 * returns; only its objects get a jzkz_bez from a column.
 */
namespace ElvoNex.Datenzugriff
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data;

    using GlobaleDefinitionen;

    /// <summary>
    /// Tabelle: sais
    /// </summary>
    public class SaisMapper : DatenMapper<Sais>, ISaisMapper
    {
        /// <summary>
        /// Zusätzliche SQL-Statements
        /// </summary>
        private string _SqlSelectSuchergebnisNachOpti;

        #region Setup

        /// <summary>
        /// Definiert einmalig alle bei einer Datenmaske verwendeten Sql-Statements
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Unlike the full select, the short list returns only Mandant, season number, season
            // key and description.
            _SqlSelectKurzliste =
                "SELECT sais_mandant, sais_saison, sais_key_saison, sais_bez FROM dbo.sais WHERE sais_mandant = @Mandant";

            // The INNER JOIN drops seasons that have no jzkz row with the same Mandant and code.
            // The function gets no arguments from here, so the database alone decides which season
            // keys fall inside the search range.
            _SqlSelectSuchergebnisNachOpti = @"
SELECT * FROM dbo.sais
INNER JOIN dbo.jzkz ON sais_mandant = jzkz_mandant AND sais_jzkz = jzkz_jzkz
 WHERE sais_mandant = @Mandant
   AND sais_key_saison IN (SELECT KeySais FROM FRD_Bestimme_Schluessel_der_Saisons_im_Suchbereich())";
        }
        
        #endregion

        #region Abfragen

        /// <summary>
        /// The select runs directly through _FuehreSqlStatementAus, after the parameter check and
        /// _Initialisiere, and not through the filter path, so no filter criteria apply.
        /// </summary>
        public ObservableCollection<Sais> ErmittleSaisonsNachOptionen(ServerParameter serverParameter)
        {
            _PruefeServerParameter(serverParameter);

            _Initialisiere();

            return _FuehreSqlStatementAus(serverParameter, _SqlSelectSuchergebnisNachOpti);
        }

        #endregion

        #region Sql-Statements

        /// <summary>
        /// Definiert statischen Sql-Statements (generierte)
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Reads all seasons of the Mandant without the jzkz join, so this result has no
            // jzkz_bez column.
            _SqlSelectAlle =
                "SELECT * FROM dbo.sais WHERE sais_mandant = @Mandant";

            // A row is identified by Mandant and season key. sais_saison is a separate non-key
            // column that _SqlUpdate may change.
            _SqlSelectEinen =
                "SELECT * FROM dbo.sais " +
                "WHERE sais_mandant = @SaisMandant   " +
                "AND sais_key_saison = @SaisKeySaison";

            _SqlDelete =
                "DELETE FROM dbo.sais " +
                "WHERE sais_mandant = @SaisMandant   " +
                "AND sais_key_saison = @SaisKeySaison";

            // Sets every non-key column; Mandant and season key stay fixed.
            _SqlUpdate =
                " UPDATE dbo.sais " +
                "   SET sais_saison = @SaisSaison, " +
                "       sais_bez = @SaisBez, " +
                "       sais_jzkz = @SaisJzkz, " +
                "       sais_von = @SaisVon, " +
                "       sais_bis = @SaisBis, " +
                "       sais_aktiv = @SaisAktiv, " +
                "       sais_praemie = @SaisPraemie, " +
                "       sais_praedat = @SaisPraedat, " +
                "       sais_editor = @SaisEditor, " +
                "       sais_editdat = @SaisEditdat " +
                "WHERE sais_mandant = @SaisMandant   " +
                "AND sais_key_saison = @SaisKeySaison";

            // The season key is inserted explicitly, so it comes from the element, and
            // _PruefeSchluesselFelder rejects values not above zero.
            _SqlInsert =
                "INSERT dbo.sais " +
                "(sais_mandant, sais_key_saison, sais_saison, sais_bez,  " +
                "  sais_jzkz, sais_von, sais_bis, sais_aktiv,  " +
                "  sais_praemie, sais_praedat, sais_editor, sais_editdat) " +
                "VALUES " +
                "(@SaisMandant, @SaisKeySaison, @SaisSaison, @SaisBez,  " +
                "  @SaisJzkz, @SaisVon, @SaisBis, @SaisAktiv,  " +
                "  @SaisPraemie, @SaisPraedat, @SaisEditor, @SaisEditdat)";
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Prüft die Schlüsselfelder eines zu speichernden Sais-Objektes
        /// </summary>
        /// <param name="element">Zu prüfendes Sais-Objekt</param>
        /// <exception cref="ArgumentException">Wirft bei ungültigen Schlüsselfeldinhalten eine Exception</exception>
        protected override void _PruefeSchluesselFelder(Sais element)
        {
            // A Mandant or season key of zero or below throws an ArgumentException without a
            // message.
            if (element.sais_mandant <= 0 || element.sais_key_saison <= 0) { throw new ArgumentException(); }
        }

        /// <summary>
        /// Erstellt aus einem GlobDB-Datensatz ein typisiertes Sais-Datenobjekt
        /// </summary>
        /// <param name="datensatz">Der GlobDB-Datensatz</param>
        /// <returns>Das typisierte Datenobjekt</returns>
        public override Sais ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var result = new Sais();

            // Key fields, von, bis and the edit data are read as plain types. Only aktiv and
            // praedat are nullable value types.
            result.sais_mandant = _ErmittleWert<byte>(datensatz, "sais_mandant");
            result.sais_key_saison = _ErmittleWert<Int16>(datensatz, "sais_key_saison");
            result.sais_saison = _ErmittleWert<byte>(datensatz, "sais_saison");
            result.sais_bez = _ErmittleWert<string>(datensatz, "sais_bez");
            result.sais_jzkz = _ErmittleWert<byte>(datensatz, "sais_jzkz");
            result.sais_von = _ErmittleWert<DateTime>(datensatz, "sais_von");
            result.sais_bis = _ErmittleWert<DateTime>(datensatz, "sais_bis");
            result.sais_aktiv = _ErmittleWert<bool?>(datensatz, "sais_aktiv");
            result.sais_praemie = _ErmittleWert<string>(datensatz, "sais_praemie");
            result.sais_praedat = _ErmittleWert<DateTime?>(datensatz, "sais_praedat");
            result.sais_editor = _ErmittleWert<Int16>(datensatz, "sais_editor");
            result.sais_editdat = _ErmittleWert<DateTime>(datensatz, "sais_editdat");

            // jzkz_bez comes only from the jzkz join of _SqlSelectSuchergebnisNachOpti. It is not
            // among the save parameters, so it is never written back.
            result.jzkz_bez = _ErmittleWert<string>(datensatz, "jzkz_bez");

            result.Status = ElementStatus.Gespeichert;

            return result;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Speichern eines Sais-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu speichernde Objekt</param>
        /// <returns>Die Liste von Parametern</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Sais element)
        {
            // Builds one parameter per column of _SqlInsert, and _SqlUpdate uses the same set with
            // the two key columns in its WHERE clause.
            IDataParameter[] Parameter =
            {
                Abfragen.ErzeugeParameter("@SaisMandant", element.sais_mandant),
                Abfragen.ErzeugeParameter("@SaisKeySaison", element.sais_key_saison),
                Abfragen.ErzeugeParameter("@SaisSaison", element.sais_saison),
                Abfragen.ErzeugeParameter("@SaisBez", element.sais_bez),
                Abfragen.ErzeugeParameter("@SaisJzkz", element.sais_jzkz),
                Abfragen.ErzeugeParameter("@SaisVon", element.sais_von),
                Abfragen.ErzeugeParameter("@SaisBis", element.sais_bis),
                Abfragen.ErzeugeParameter("@SaisAktiv", element.sais_aktiv),
                Abfragen.ErzeugeParameter("@SaisPraemie", element.sais_praemie),
                Abfragen.ErzeugeParameter("@SaisPraedat", element.sais_praedat),
                Abfragen.ErzeugeParameter("@SaisEditor", element.sais_editor),
                Abfragen.ErzeugeParameter("@SaisEditdat", element.sais_editdat)
            };
            return Parameter;
        }

        /// <summary>
        /// Erstellt eine Liste von Parameter, die zum Löschen eines Sais-Objektes benötigt werden
        /// </summary>
        /// <param name="element">Das zu löschende Objekt</param>
        /// <returns>Die Liste der Parameter</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Sais element)
        {
            // Only the two key columns of _SqlDelete.
            IDataParameter[] parameterListe = 
            {
                Abfragen.ErzeugeParameter("@SaisMandant", element.sais_mandant),
                Abfragen.ErzeugeParameter("@SaisKeySaison", element.sais_key_saison)
            };
            return parameterListe;
        }

        /// <summary>
        /// Prüft ein Sais-Objekt und setzt ggf. die AktuelleFehlermeldung
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Sais element)
        {
            // This assignment replaces any earlier messages with the findings of a new
            // SaisPruefung.
            AktuelleFehlermeldungen = new SaisPruefung().Pruefe(element);
        }

        #endregion
    }
}
