using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps rows of dbo.kdzt. The statements identify a row by the Mandant, kdzt_key_kund and
    /// kdzt_key_kdte.
    /// </summary>
    public class KdztMapper : DatenMapper<GlobaleDefinitionen.Kdzt>, IKdztMapper
    {
        #region generierte Methoden
        
        /// <summary>
        /// In dieser Methode sind weitere Definitionen vorzunehmen, wie zusätzliche SELECT-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {        
            // The short list returns only the kdzt_mandant column, one row for each record of the
            // Mandant.
            _SqlSelectKurzliste = "SELECT kdzt_mandant FROM dbo.kdzt WHERE kdzt_mandant = @Mandant";
        }
        
        /// <summary>
        /// In dieser Methode die Standard-SQL-Statements definieren.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = "SELECT * FROM dbo.kdzt WHERE kdzt_mandant = @Mandant";
            this._SqlSelectEinen = "SELECT * FROM dbo.kdzt WHERE kdzt_mandant = @KdztMandant   AND kdzt_key_kund = @KdztKeyKund   AND kdzt_key_kdte = @KdztKeyKdte";
            this._SqlDelete = "DELETE FROM dbo.kdzt WHERE kdzt_mandant = @KdztMandant   AND kdzt_key_kund = @KdztKeyKund   AND kdzt_key_kdte = @KdztKeyKdte";
            this._SqlUpdate = " UPDATE dbo.kdzt    SET kdzt_text = @KdztText,        kdzt_editor = @KdztEditor,        kdzt_editdat = @KdztEditdat WHERE kdzt_mandant = @KdztMandant   AND kdzt_key_kund = @KdztKeyKund   AND kdzt_key_kdte = @KdztKeyKdte";
            this._SqlInsert = "INSERT dbo.kdzt (kdzt_mandant, kdzt_key_kund, kdzt_key_kdte, kdzt_text,   kdzt_editor, kdzt_editdat) VALUES (@KdztMandant, @KdztKeyKund, @KdztKeyKdte, @KdztText,   @KdztEditor, @KdztEditdat)";
            // Deletes every kdzt row of the given Mandant at once, whatever its kdzt_key_kund and
            // kdzt_key_kdte values.
            this._SqlDeleteFuerFilter = "DELETE FROM dbo.kdzt WHERE kdzt_mandant = @Mandant";
        }      


        /// <summary>
        /// Check, ob alle Schlüsselfelder des Elements mit sinnvollen Werten gefüllt sind.
        /// Ist ein Schlüsselfeld oder sind mehrere Schlüsselfelder beteiligt nicht gefüllt, wird eine ArgumentException geworfen.
        /// </summary>
        /// <param name="element">Element zum Überprüfen auf korrekt gefüllte Schlüsselfelder</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kdzt element)
        {
            // Only the Mandant is checked. Zero values in kdzt_key_kund or kdzt_key_kdte pass.
            if (element.kdzt_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Übernahme der Datenfeldwerte eines Datensatzes in ein Datenobjekt.
        /// </summary>
        /// <param name="datensatz">IDataRecord-Element mit dem aktuellen Datensatz</param>
        /// <returns>Element mit den Datenfeldwerten aus dem Datensatz</returns>
        public override GlobaleDefinitionen.Kdzt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Kdzt element = new GlobaleDefinitionen.Kdzt();
            
            element.kdzt_mandant = _ErmittleWert<Byte>(datensatz, "kdzt_mandant");
            element.kdzt_key_kund = _ErmittleWert<Int32>(datensatz, "kdzt_key_kund");
            element.kdzt_key_kdte = _ErmittleWert<Int32>(datensatz, "kdzt_key_kdte");
            element.kdzt_key_kdzt = _ErmittleWert<Int32>(datensatz, "kdzt_key_kdzt");
            element.kdzt_text = _ErmittleWert<System.String>(datensatz, "kdzt_text");
            element.kdzt_editor = _ErmittleWert<Int16>(datensatz, "kdzt_editor");
            element.kdzt_editdat = _ErmittleWert<DateTime>(datensatz, "kdzt_editdat");

            // Marks the object as loaded rather than newly created.
            element.Status = GlobaleDefinitionen.ElementStatus.AusDatenbankGelesen;
            
            return element;
        }
      
        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Speichern von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kdzt element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            // These names are matched against the placeholders in _SqlInsert and _SqlUpdate.
            // Renaming a parameter requires changing both places.
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztMandant", element.kdzt_mandant));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKund", element.kdzt_key_kund));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKdte", element.kdzt_key_kdte));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKdzt", element.kdzt_key_kdzt));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztText", element.kdzt_text));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztEditor", element.kdzt_editor));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztEditdat", element.kdzt_editdat));
            
            return parameterListe.ToArray();
        }

        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Löschen von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kdzt element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            // The delete statement filters on the Mandant, kdzt_key_kund and kdzt_key_kdte, so all
            // three must be set.
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztMandant", element.kdzt_mandant));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKund", element.kdzt_key_kund));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKdte", element.kdzt_key_kdte));
            parameterListe.Add(Abfragen.ErzeugeParameter("@KdztKeyKdzt", element.kdzt_key_kdzt));
            
            return parameterListe.ToArray();
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kdzt element)
        {
            // Stores the result of KdztPruefung for this element as the current error messages.
            this.AktuelleFehlermeldungen = new GlobaleDefinitionen.KdztPruefung().Pruefe(element);
        }

        #endregion
    }
}
// KdztMapper.cs
