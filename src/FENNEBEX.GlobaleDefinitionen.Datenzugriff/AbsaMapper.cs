using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps rows of dbo.absa to Absa objects. Every statement is limited to one Mandant, and a row
    /// is keyed by the Mandant plus the absa_absa code.
    /// </summary>
    public class AbsaMapper : DatenMapper<GlobaleDefinitionen.Absa>, IAbsaMapper
    {
        #region generierte Methoden
        
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// In dieser Methode sind weitere Definitionen vorzunehmen, wie zusätzliche SELECT-Statements.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {        
            // Finds the lowest purely numeric code below 999 whose successor is not yet used by
            // the same Mandant. The successor is compared as text of at most three characters.
            // ISNULL turns "no such code" into 0.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, absa_absa)), 0)     
  FROM dbo.absa   
 WHERE absa_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', absa_absa) = 0  
   AND (PATINDEX('%[A-Za-z]%', absa_absa) > 0 OR CONVERT(INT, absa.absa_absa) < 999)
   AND NOT EXISTS(SELECT absa_mandant from dbo.absa A where A.absa_mandant = absa.absa_mandant AND A.absa_absa = CONVERT(VARCHAR(3), CONVERT(INT, absa.absa_absa) + 1))";
        }      
        
        /// <summary>
        /// Returns the next free code as a string. With codes "1", "2", "3" and "5", the query
        /// yields 3 and the result is "4". With no numeric code, the query yields 0 and the result
        /// is "1". Only codes below 999 are considered, so the result is at most "999".
        /// </summary>
        public string HoleNeuesKennzeichen(GlobaleDefinitionen.ServerParameter serverParameter)
        {
            var parameter = new IDataParameter[] { this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

            // ISNULL rules out NULL and the query returns an INT, so the unboxing cast to int
            // holds.
            int naechstesKennzeichen = (int)this.Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);

            naechstesKennzeichen++;

            // The invariant culture keeps culture-specific formatting out of the stored code.
            return naechstesKennzeichen.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// In dieser Methode die Standard-SQL-Statements definieren.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = "SELECT * FROM dbo.absa WHERE absa_mandant = @Mandant";
            // The short list uses the same statement as the full list.
            this._SqlSelectKurzliste = "SELECT * FROM dbo.absa WHERE absa_mandant = @Mandant";
            this._SqlSelectEinen = "SELECT * FROM dbo.absa WHERE absa_mandant = @AbsaMandant   AND absa_absa = @AbsaAbsa";
            this._SqlDelete = "DELETE FROM dbo.absa WHERE absa_mandant = @AbsaMandant   AND absa_absa = @AbsaAbsa";
            this._SqlUpdate = " UPDATE dbo.absa    SET absa_zisgrp = @AbsaZisgrp,        absa_bez = @AbsaBez,        absa_editor = @AbsaEditor,        absa_editdat = @AbsaEditdat WHERE absa_mandant = @AbsaMandant   AND absa_absa = @AbsaAbsa";
            this._SqlInsert = "INSERT dbo.absa (absa_mandant, absa_absa, absa_zisgrp, absa_bez,   absa_editor, absa_editdat) VALUES (@AbsaMandant, @AbsaAbsa, @AbsaZisgrp, @AbsaBez,   @AbsaEditor, @AbsaEditdat)";
        }      


        /// <summary>
        /// Check, ob alle Schlüsselfelder des Elements mit sinnvollen Werten gefüllt sind.
        /// Ist ein Schlüsselfeld oder sind mehrere Schlüsselfelder beteiligt nicht gefüllt, wird eine ArgumentException geworfen.
        /// </summary>
        /// <param name="element">Element zum Überprüfen auf korrekt gefüllte Schlüsselfelder</param>
        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Absa element)
        {
            // The Mandant is read as a Byte, so this check rejects only 0. A code that is empty or
            // consists only of blanks counts as missing.
            if (element.absa_mandant <= 0 || String.IsNullOrWhiteSpace(element.absa_absa))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Übernahme der Datenfeldwerte eines Datensatzes in ein Datenobjekt.
        /// </summary>
        /// <param name="datensatz">IDataRecord-Element mit dem aktuellen Datensatz</param>
        /// <returns>Element mit den Datenfeldwerten aus dem Datensatz</returns>
        public override GlobaleDefinitionen.Absa ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            GlobaleDefinitionen.Absa element = new GlobaleDefinitionen.Absa();
            
            element.absa_mandant = _ErmittleWert<Byte>(datensatz, "absa_mandant");
            element.absa_absa = _ErmittleWert<System.String>(datensatz, "absa_absa");
            element.absa_zisgrp = _ErmittleWert<System.String>(datensatz, "absa_zisgrp");
            element.absa_bez = _ErmittleWert<System.String>(datensatz, "absa_bez");
            element.absa_editor = _ErmittleWert<Int16>(datensatz, "absa_editor");
            element.absa_editdat = _ErmittleWert<DateTime>(datensatz, "absa_editdat");

            // Marks the object as loaded rather than newly created.
            element.Status = GlobaleDefinitionen.ElementStatus.AusDatenbankGelesen;
            
            return element;
        }
      
        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Speichern von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Absa element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            // These names are matched against the placeholders in _SqlInsert and _SqlUpdate.
            // Renaming a parameter requires changing both places.
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaMandant", element.absa_mandant));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaAbsa", element.absa_absa));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaZisgrp", element.absa_zisgrp));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaBez", element.absa_bez));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaEditor", element.absa_editor));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaEditdat", element.absa_editdat));
            
            return parameterListe.ToArray();
        }

        /// <summary>
        /// Erstellt das Array mit den Parametern für die Stored Procedure beim Löschen von Daten
        /// </summary>
        /// <param name="element">Element mit den benötigten Feldwerten</param>
        /// <returns>Array mit Parametern für den Datenbankzugriff</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Absa element)
        {
            List<IDataParameter> parameterListe = new List<IDataParameter>();

            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaMandant", element.absa_mandant));
            parameterListe.Add(Abfragen.ErzeugeParameter("@AbsaAbsa", element.absa_absa));
            
            return parameterListe.ToArray();
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Absa element)
        {
            this.AktuelleFehlermeldungen = new GlobaleDefinitionen.AbsaPruefung().Pruefe(element);
        }

        #endregion
    }
}
// AbsaMapper.cs
