using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Tools.Abfragen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// DatenMapper zum Typ Aeza aus dem Namespace GlobaleDefinitionen.Datenstrukturen.
    /// </summary>
    public class AezaMapper : DatenMapper<Aeza>, IAezaMapper
    {
        #region ErweiterteBasisMethoden

        /// <summary>
        /// Definiert ergänzende SQL-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads only the Mandant column, limited to the current Mandant.
            _SqlSelectKurzliste = "SELECT aeza_mandant FROM dbo.aeza WHERE aeza_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert die generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SqlSelectAlle

            _SqlSelectAlle = @"SELECT * FROM dbo.aeza WHERE aeza_mandant = @Mandant";

            #endregion

            #region SqlSelectEinen

            // Keyed by aaus, agru and aebe without the Mandant. The select-all and the filter
            // delete, by contrast, filter only on the Mandant.
            _SqlSelectEinen = @"SELECT * FROM dbo.aeza WHERE aeza_key_aaus = @AezaKeyAaus   AND aeza_key_agru = @AezaKeyAgru   AND aeza_key_aebe = @AezaKeyAebe";

            #endregion

            #region SqlDelete

            // Uses the same three-part key as the single select. The deletion parameter list
            // supplies exactly these three values.
            _SqlDelete = @"DELETE FROM dbo.aeza WHERE aeza_key_aaus = @AezaKeyAaus   AND aeza_key_agru = @AezaKeyAgru   AND aeza_key_aebe = @AezaKeyAebe";

            #endregion

            #region SqlUpdate

            // aeza_mandant and aeza_key_aeig are in SET, so an update can change them while the
            // three key columns stay fixed.
            _SqlUpdate = @" UPDATE dbo.aeza    SET aeza_mandant = @AezaMandant,        aeza_key_aeig = @AezaKeyAeig,        aeza_editor = @AezaEditor,        aeza_editdat = @AezaEditdat WHERE aeza_key_aaus = @AezaKeyAaus   AND aeza_key_agru = @AezaKeyAgru   AND aeza_key_aebe = @AezaKeyAebe";

            #endregion

            #region SqlInsert

            // Uses the same seven named parameters as the update, so one parameter list serves
            // both statements.
            _SqlInsert = @"INSERT dbo.aeza (aeza_key_aaus, aeza_key_agru, aeza_mandant, aeza_key_aebe,   aeza_key_aeig, aeza_editor, aeza_editdat) VALUES (@AezaKeyAaus, @AezaKeyAgru, @AezaMandant, @AezaKeyAebe,   @AezaKeyAeig, @AezaEditor, @AezaEditdat)";

            #endregion

            #region SqlDeleteFuerFilter

            // Removes every aeza row of the Mandant, not a single record.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.aeza WHERE aeza_mandant = @Mandant";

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
        protected override void _PruefeSchluesselFelder(Aeza element)
        {
            #region aeza_key_aaus

            // Only aaus and aebe are checked. aeza_key_agru is part of the key but passes with any
            // value, including zero.
            if (element.aeza_key_aaus <= 0)
            {
                throw new ArgumentException();
            }

            #endregion

            #region aeza_key_aebe

            if (element.aeza_key_aebe <= 0)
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
        public override Aeza ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Aeza aeza = new Aeza();

            aeza.aeza_key_aaus = _ErmittleWert<byte>(datensatz, "aeza_key_aaus");
            aeza.aeza_key_agru = _ErmittleWert<int>(datensatz, "aeza_key_agru");
            aeza.aeza_mandant = _ErmittleWert<byte>(datensatz, "aeza_mandant");
            aeza.aeza_key_aebe = _ErmittleWert<byte>(datensatz, "aeza_key_aebe");
            aeza.aeza_key_aeig = _ErmittleWert<int>(datensatz, "aeza_key_aeig");
            aeza.aeza_editor = _ErmittleWert<short>(datensatz, "aeza_editor");
            aeza.aeza_editdat = _ErmittleWert<DateTime>(datensatz, "aeza_editdat");

            aeza.Status = ElementStatus.keineAenderung;

            return aeza;
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlUpdate, SqlInsert).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aeza element)
        {
            // Names must match the placeholders in both _SqlInsert and _SqlUpdate. A renamed
            // placeholder would leave its value unbound.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AezaKeyAaus", element.aeza_key_aaus),
            Abfragen.ErzeugeParameter("@AezaKeyAgru", element.aeza_key_agru),
            Abfragen.ErzeugeParameter("@AezaMandant", element.aeza_mandant),
            Abfragen.ErzeugeParameter("@AezaKeyAebe", element.aeza_key_aebe),
            Abfragen.ErzeugeParameter("@AezaKeyAeig", element.aeza_key_aeig),
            Abfragen.ErzeugeParameter("@AezaEditor", element.aeza_editor),
            Abfragen.ErzeugeParameter("@AezaEditdat", element.aeza_editdat),
 
            };
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf
        /// (SqlDelete).
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aeza element)
        {
            // No Mandant parameter, since _SqlDelete filters only on the three key columns.
            return new IDataParameter[] 
            { 
            Abfragen.ErzeugeParameter("@AezaKeyAaus", element.aeza_key_aaus),
            Abfragen.ErzeugeParameter("@AezaKeyAgru", element.aeza_key_agru),
            Abfragen.ErzeugeParameter("@AezaKeyAebe", element.aeza_key_aebe),
 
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
        protected override void _SetzeAktuelleFehlermeldungenFuer(Aeza element)
        {
            // Each call uses a new AezaPruefung instance; no checker is reused between elements.
            AktuelleFehlermeldungen = new AezaPruefung().Pruefe(element);
        }

        #endregion
    }
}
