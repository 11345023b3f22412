using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Tools.Abfragen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// DatenMapper zum Typ Aeig aus dem Namespace GlobaleDefinitionen.Datenstrukturen.
    /// </summary>
    public class AeigMapper : DatenMapper<Aeig>, IAeigMapper
    {
        #region ErweiterteBasisMethoden

        /// <summary>
        /// Definiert ergänzende SQL-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads only the Mandant column, limited to the current Mandant.
            _SqlSelectKurzliste = "SELECT aeig_mandant FROM dbo.aeig WHERE aeig_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert die generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SqlSelectAlle

            // Returns every aeig row of the Mandant passed as @Mandant.
            _SqlSelectAlle = @"SELECT * FROM dbo.aeig WHERE aeig_mandant = @Mandant";

            #endregion

            #region SqlSelectEinen

            // A row is identified by aeig_key_aeig together with aeig_mandant. The parameter names
            // must match the deletion parameter list.
            _SqlSelectEinen = @"SELECT * FROM dbo.aeig WHERE aeig_key_aeig = @AeigKeyAeig   AND aeig_mandant = @AeigMandant";

            #endregion

            #region SqlDelete

            _SqlDelete = @"DELETE FROM dbo.aeig WHERE aeig_key_aeig = @AeigKeyAeig   AND aeig_mandant = @AeigMandant";

            #endregion

            #region SqlUpdate

            // Key columns appear only in WHERE, so an update never moves a row to another key or
            // Mandant.
            _SqlUpdate = @" UPDATE dbo.aeig    SET aeig_key_aebe = @AeigKeyAebe,        aeig_aeig = @AeigAeig,        aeig_bez = @AeigBez,        aeig_text = @AeigText WHERE aeig_key_aeig = @AeigKeyAeig   AND aeig_mandant = @AeigMandant";

            #endregion

            #region SqlInsert

            // Uses the same six named parameters as the update, so one parameter list serves both
            // statements.
            _SqlInsert = @"INSERT aeig (aeig_key_aeig, aeig_mandant, aeig_key_aebe, aeig_aeig,   aeig_bez, aeig_text) VALUES (@AeigKeyAeig, @AeigMandant, @AeigKeyAebe, @AeigAeig,   @AeigBez, @AeigText)";

            #endregion

            #region SqlDeleteFuerFilter

            // Removes every aeig row of the Mandant, not a single record.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.aeig WHERE aeig_mandant = @Mandant";

            #endregion
        }

        /// <summary>
        /// Prüft die für das Update, Insert sowie Delete notwendigen
        /// Schlüsselfelder für den übergebenen Datensatz.
        /// </summary>
        /// <remarks>
        /// Dabei dürfen auch Pflichtfelder und Abhängigkeiten, sofern sie zur
        /// Datenkonsistenz zwingend notwendig sind, überprüft werden. Stellen Sie
        /// durch geeignete Tests sicher, dass eine Fehlermeldung erst bei wirklicher
        /// Inkonsistenz ausgelöst wird. Diese Arbeit liegt vollständig in Ihrer
        /// Verantwortung.
        /// Werden unstimmige Daten hier durch war oder ungeeignete Tests nicht entdeckt,
        /// so wird es später Aufwand erzeugen. Dieser Aufwand könnte auch
        /// vermeidbarer Ergebnisfehler sein (ein wichtiges Kriterium bei einer
        /// Finanzsoftware).
        /// Wenn Schlüssel nicht ausreichen, so können Pflichtfelder aber auch
        /// weitere Abhängigkeiten abgeprüft werden. Jedoch sollten hier nur
        /// harte Prüfungen stattfinden. Ansonsten kann es bei Updates auftreten,
        /// dass Datensätze nicht mehr gespeichert werden, obwohl das nicht so
        /// gewollt ist.
        /// </remarks>
        /// <param name="element">Zu prüfendes Element.</param>
        protected override void _PruefeSchluesselFelder(Aeig element)
        {
            #region aeig_mandant

            // Only the Mandant is checked. A zero aeig_key_aeig still reaches insert, update and
            // delete.
            if (element.aeig_mandant <= 0)
            {
                throw new ArgumentException();
            }

            #endregion

        }

        #endregion

        #region SpezifischeBasisMethoden

        /// <summary>
        /// Erzeugt ein Datenobjekt mit den Werten des 
        /// übergebenen Datensatzes.
        /// </summary>
        /// <param name="datensatz">Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Aeig ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Aeig aeig = new Aeig();

            aeig.aeig_key_aeig = _ErmittleWert<int>(datensatz, "aeig_key_aeig");
            aeig.aeig_mandant = _ErmittleWert<byte>(datensatz, "aeig_mandant");
            aeig.aeig_key_aebe = _ErmittleWert<byte>(datensatz, "aeig_key_aebe");
            aeig.aeig_aeig = _ErmittleWert<string>(datensatz, "aeig_aeig");
            aeig.aeig_bez = _ErmittleWert<string>(datensatz, "aeig_bez");
            aeig.aeig_text = _ErmittleWert<string>(datensatz, "aeig_text");

            aeig.Status = ElementStatus.keineAenderung;

            return aeig;
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlUpdate, SqlInsert).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aeig element)
        {
            // Names must match the placeholders in both _SqlInsert and _SqlUpdate. A renamed
            // placeholder would leave its value unbound.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AeigKeyAeig", element.aeig_key_aeig),
            Abfragen.ErzeugeParameter("@AeigMandant", element.aeig_mandant),
            Abfragen.ErzeugeParameter("@AeigKeyAebe", element.aeig_key_aebe),
            Abfragen.ErzeugeParameter("@AeigAeig", element.aeig_aeig),
            Abfragen.ErzeugeParameter("@AeigBez", element.aeig_bez),
            Abfragen.ErzeugeParameter("@AeigText", element.aeig_text),
 
            };
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlDelete).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aeig element)
        {
            // Only the two key columns used by _SqlDelete.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AeigKeyAeig", element.aeig_key_aeig),
            Abfragen.ErzeugeParameter("@AeigMandant", element.aeig_mandant),
 
            };
        }

        /// <summary>
        /// Lädt den Pruefer für diesen Datenmapper.
        /// In der abgeleiteten Klasse muss die ankommende Abbildung
        /// in den entsprechenden Typ gecastet werden.
        /// Stellen Sie weiterhin sicher, dass eine Instanz 
        /// des Pruefers in der Liste AktuelleFehlermeldungen 
        /// erstellt wird.
        /// </summary>
        /// <param name="element">Abbildungselement.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Aeig element)
        {
            // Each call uses a new AeigPruefung instance; no checker is reused between elements.
            AktuelleFehlermeldungen = new AeigPruefung().Pruefe(element);
        }

        #endregion
    }
}
