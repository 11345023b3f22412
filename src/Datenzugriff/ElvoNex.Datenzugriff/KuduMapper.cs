using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Funktionen für den Zugriff auf die Tabelle Kudu.
    /// </summary>
    public class KuduMapper : DatenMapper<Kudu>, IKuduMapper
    {
        #region Fields

        #endregion Fields

        /// <summary>
        /// Fügt zusätzliche Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list is filtered by client and selects only the client column.
            _SqlSelectKurzliste = "SELECT kudu_mandant FROM dbo.kudu WHERE kudu_mandant = @Mandant";
        }

        /// <summary>
        /// Fügt generierte Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.kudu WHERE kudu_mandant = @Mandant";
            // Every column except editor and editdat belongs to the key. The update therefore
            // touches only those two, and a different pair of old and new customer keys always
            // means a different row.
            _SqlSelectEinen = "SELECT * FROM dbo.kudu "
    + "WHERE kudu_mandant = @KuduMandant "
    + "  AND kudu_alter_key_kund = @KuduAlterKeyKund "
    + "  AND kudu_neuer_key_kund = @KuduNeuerKeyKund"; _SqlDelete = "DELETE FROM dbo.kudu "
    + "WHERE kudu_mandant = @KuduMandant "
    + "  AND kudu_alter_key_kund = @KuduAlterKeyKund "
    + "  AND kudu_neuer_key_kund = @KuduNeuerKeyKund"; _SqlUpdate = ""
    + " UPDATE dbo.kudu "
    + "   SET kudu_editor = @KuduEditor,"
    + "       kudu_editdat = @KuduEditdat "
    + "WHERE kudu_mandant = @KuduMandant "
    + "  AND kudu_alter_key_kund = @KuduAlterKeyKund "
    + "  AND kudu_neuer_key_kund = @KuduNeuerKeyKund"; _SqlInsert = ""
    + "INSERT dbo.kudu ("
    + "    kudu_mandant,"
    + "    kudu_alter_key_kund,"
    + "    kudu_neuer_key_kund,"
    + "    kudu_editor,"
    + "    kudu_editdat"
    + ") VALUES ("
    + "    @KuduMandant,"
    + "    @KuduAlterKeyKund,"
    + "    @KuduNeuerKeyKund,"
    + "    @KuduEditor,"
    + "    @KuduEditdat"
    + ")"; _SqlDeleteFuerFilter = "DELETE FROM dbo.kudu WHERE kudu_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des übergebenen Datenobjektes.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Kudu element)
        {
            // Only the client is checked. Customer keys of 0 pass this check.
            if (element.kudu_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem übergebenen Datensatz.
        /// </summary>
        /// <param name="datensatz">Zu konvertierender Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Kudu ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Kudu();

            // The read types must fit the column types: mandant as byte, both customer keys as
            // int, editor as short.
            element.kudu_mandant = _ErmittleWert<byte>(datensatz, "kudu_mandant");
            element.kudu_alter_key_kund = _ErmittleWert<int>(datensatz, "kudu_alter_key_kund");
            element.kudu_neuer_key_kund = _ErmittleWert<int>(datensatz, "kudu_neuer_key_kund");
            element.kudu_editor = _ErmittleWert<short>(datensatz, "kudu_editor");
            element.kudu_editdat = _ErmittleWert<DateTime>(datensatz, "kudu_editdat");

            element.Status = ElementStatus.Geladen;

            return element;
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Speicherung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kudu element)
        {
            // This array serves _SqlInsert and _SqlUpdate, so its parameter names must match the @
            // names in both statements.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@KuduMandant", element.kudu_mandant),
                Abfragen.ErzeugeParameter("@KuduAlterKeyKund", element.kudu_alter_key_kund),
                Abfragen.ErzeugeParameter("@KuduNeuerKeyKund", element.kudu_neuer_key_kund),
                Abfragen.ErzeugeParameter("@KuduEditor", element.kudu_editor),
                Abfragen.ErzeugeParameter("@KuduEditdat", element.kudu_editdat)
            };
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Löschung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kudu element)
        {
            // All three key columns are needed, because a delete with fewer of them would hit
            // several rows.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@KuduMandant", element.kudu_mandant),
                Abfragen.ErzeugeParameter("@KuduAlterKeyKund", element.kudu_alter_key_kund),
                Abfragen.ErzeugeParameter("@KuduNeuerKeyKund", element.kudu_neuer_key_kund)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebenen Element.
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kudu element)
        {
            // The check result replaces any earlier messages.
            AktuelleFehlermeldungen = new KuduPruefung().Pruefe(element);
        }
    }
}
