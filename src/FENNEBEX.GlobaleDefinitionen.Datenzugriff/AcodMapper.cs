using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AcodMapper : DatenMapper<GlobaleDefinitionen.Acod>, IAcodMapper
    {
        #region generierte Methoden

        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// In dieser Methode sind weitere Definitionen vorzunehmen, wie zusätzliche SELECT-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {        
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(acod_Aktionscode), 0)     
  FROM dbo.acod   
 WHERE acod_Mandant = @Mandant     
   AND NOT EXISTS(SELECT acod_Mandant from dbo.acod A where A.acod_Mandant = acod.acod_Mandant AND A.acod_Aktionscode = acod.acod_Aktionscode + 1)";
        }

        public int HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            var neuesKennzeichen = 0;
            var parameter = new IDataParameter[] { this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            neuesKennzeichen = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            neuesKennzeichen++;

            return neuesKennzeichen;
        }

        /// <summary>
        /// In dieser Methode die Standard-SQL-Statements definieren.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = "SELECT * FROM dbo.acod WHERE acod_Mandant = @Mandant";
            this._SqlSelectEinen = "SELECT * FROM dbo.acod WHERE acod_Aktionscode = @AcodAktionscode   AND acod_Mandant = @AcodMandant";
            this._SqlDelete = "DELETE FROM dbo.acod WHERE acod_Aktionscode = @AcodAktionscode   AND acod_Mandant = @AcodMandant";
            this._SqlUpdate = " UPDATE dbo.acod    SET acod_bez = @AcodBez,        acod_editor = @AcodEditor,        acod_editdat = @AcodEditdat WHERE acod_Aktionscode = @AcodAktionscode   AND acod_Mandant = @AcodMandant";
            this._SqlInsert = "INSERT dbo.acod (acod_Aktionscode, acod_Mandant, acod_bez, acod_editor,   acod_editdat) VALUES (@AcodAktionscode, @AcodMandant, @AcodBez, @AcodEditor,   @AcodEditdat)";
        }      


        /// <summary>
        /// Check, ob alle Schlüsselfelder des Elements mit sinnvollen Werten gefüllt sind.
        /// Ist ein Schlüsselfeld oder sind mehrere Schlüsselfelder beteiligt nicht gefüllt, wird eine ArgumentException geworfen.
        /// </summary>
        /// <param name="element">Element zum Überprüfen auf korrekt gefüllte Schlüsselfelder</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Acod element)
        {
            if (element.acod_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Übernahme der Datenfeldwerte eines Datensatzes in ein Datenobjekt.
        /// </summary>
        /// <param name="datensatz">IDataRecord-Element mit dem aktuellen Datensatz</param>
        /// <returns>Element mit den Datenfeldwerten aus dem Datensatz</returns>
        public override GlobaleDefinitionen.Acod ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Acod element = new GlobaleDefinitionen.Acod();
            
            element.acod_aktionscode = (int)datensatz["acod_Aktionscode"];
            element.acod_mandant = (byte)datensatz["acod_Mandant"];
            element.acod_bez = ((string)datensatz["acod_bez"]).Trim();
            element.acod_editor = (short)datensatz["acod_editor"];
            element.acod_editdat = (DateTime)datensatz["acod_editdat"];

            element.Status = ElementStatus.AusDatenbankGelesen;
            
            return element;
        }
      
        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Speichern von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Acod element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodAktionscode", element.acod_aktionscode));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodMandant", element.acod_mandant));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodBez", element.acod_bez));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodEditor", element.acod_editor));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodEditdat", element.acod_editdat));
            
            return parameterListe.ToArray();
        }

        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Löschen von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Acod element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodAktionscode", element.acod_aktionscode));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AcodMandant", element.acod_mandant));
            
            return parameterListe.ToArray();
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Acod element)
        {
            this.AktuelleFehlermeldungen = new AcodPruefung().Pruefe(element);
        }

        #endregion
    }
}
// AcodMapper.cs
