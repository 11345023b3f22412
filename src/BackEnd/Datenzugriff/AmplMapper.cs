using System;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Mapper für die Klasse Ampl
    /// </summary>
    public class AmplMapper : DatenMapper<Ampl>, IAmplMapper
    {
        #region Datenzugriffsmethoden

        /// <summary>
        /// Definiert die zusätzlichen SQL-Statements für die Klasse Ampl
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list reads only the ampl_mandant column, one row per stored assignment of
            // the current mandant.
            _SqlSelectKurzliste = "SELECT ampl_mandant FROM dbo.ampl WHERE ampl_mandant = @Mandant";
        }

        /// <summary>
        /// Gibt eine DatenAbbildung aus der aktuellen Position in der IDataRecord-Datenmenge zurück
        /// </summary>
        /// <param name="datensatz">Die Datenmenge mit den Werten des neuen Elementes</param>
        /// <returns>Die erzeugte Abbildung</returns>
        public override Ampl ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Ampl amplElement = new Ampl();

            // Column names must match dbo.ampl exactly; mandant and aaus are read as byte, agru
            // and mapl as Int32.
            amplElement.ampl_mandant =  this._ErmittleWert<byte>(datensatz, "ampl_mandant");
            amplElement.ampl_key_agru =  this._ErmittleWert<Int32>(datensatz, "ampl_key_agru");
            amplElement.ampl_key_aaus =  this._ErmittleWert<byte>(datensatz, "ampl_key_aaus");
            amplElement.ampl_key_mapl =  this._ErmittleWert<Int32>(datensatz, "ampl_key_mapl");
            // A row just read reflects the database, so it starts as Unveraendert.
            amplElement.Status = ElementStatus.Unveraendert;
            return amplElement;
        }
        #endregion

        #region Dynamische Sql-Definition

        /// <summary>
        /// Definiert die generierten SQL-Statements
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.ampl WHERE " +"ampl_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.ampl WHERE ampl_mandant = @AmplMandant " +
  "  AND ampl_key_agru = @AmplKeyAgru " +
  "  AND ampl_key_aaus = @AmplKeyAaus " +
  "  AND ampl_key_mapl = @AmplKeyMapl";
            // Delete matches all four columns, so a row is removed only if its ampl_key_mapl also
            // still matches.
            _SqlDelete = "DELETE FROM dbo.ampl WHERE ampl_mandant = @AmplMandant " +
  "  AND ampl_key_agru = @AmplKeyAgru " +
  "  AND ampl_key_aaus = @AmplKeyAaus " +
  "  AND ampl_key_mapl = @AmplKeyMapl";
            // Update finds the row by mandant, agru and aaus only and rewrites ampl_key_mapl, so
            // for changes those three columns act as the key, unlike delete, which also needs the
            // marketplace.
            _SqlUpdate = " UPDATE dbo.ampl " +
  "   SET ampl_key_mapl = @AmplKeyMapl " +
"WHERE ampl_mandant = @AmplMandant " +
  "  AND ampl_key_agru = @AmplKeyAgru " +
  "  AND ampl_key_aaus = @AmplKeyAaus";
            _SqlInsert =
  "INSERT dbo.ampl (" +
  "ampl_mandant, ampl_key_agru, ampl_key_aaus, ampl_key_mapl) " +
"VALUES (" +
  "@AmplMandant, @AmplKeyAgru, @AmplKeyAaus, @AmplKeyMapl)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.ampl WHERE ampl_mandant = @Mandant";
        }
        #endregion

        /// <summary>
        /// Prüft, ob alle Schlüsselfelder gültige Inhalte haben. Ist das nicht der Fall, wird eine Ausnahme erzeut
        /// </summary>
        /// <param name="element">Das zuprüfende Element</param>
        protected override void _PruefeSchluesselFelder(Ampl element)
        {
            // Pflichtfelder müssen ausgefüllt werden
            if (element.ampl_mandant  <= 0 || element.ampl_key_agru <= 0 || element.ampl_key_aaus <= 0 )
            {
                // Mandant and aaus are bytes, so the check rejects only 0; ampl_key_mapl is not
                // checked and may be 0.
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt die Parameter der zu speichernden Klasse
        /// </summary>
        /// <param name="element">Die zu speichernden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Ampl element)
        {
            // These names must match the @ placeholders in _SqlInsert, _SqlUpdate and _SqlDelete;
            // renaming a placeholder needs the same change here.
            return new IDataParameter[]
            {
          /* 1 */  Abfragen.ErzeugeParameter("@AmplMandant",  element.ampl_mandant),
          /* 2 */  Abfragen.ErzeugeParameter("@AmplKeyAgru",  element.ampl_key_agru),
          /* 3 */  Abfragen.ErzeugeParameter("@AmplKeyAaus",  element.ampl_key_aaus),
          /* 4 */  Abfragen.ErzeugeParameter("@AmplKeyMapl",  element.ampl_key_mapl)
            };
        }

        /// <summary>
        /// Erzeugt die Parameter der zu löschenden Klasse
        /// </summary>
        /// <param name="element">Die zu löschenden Daten</param>
        /// <returns>Die Parameterliste</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Ampl element)
        {
            return new IDataParameter[]
            {
                /* 1 */  Abfragen.ErzeugeParameter("@AmplMandant",  element.ampl_mandant),
          /* 2 */  Abfragen.ErzeugeParameter("@AmplKeyAgru",  element.ampl_key_agru),
          /* 3 */  Abfragen.ErzeugeParameter("@AmplKeyAaus",  element.ampl_key_aaus),
          /* 4 */  Abfragen.ErzeugeParameter("@AmplKeyMapl",  element.ampl_key_mapl)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen mit den Fehlermeldungen des Elementes
        /// </summary>
        /// <param name="element">Das Element</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Ampl element)
        {
            AktuelleFehlermeldungen = new AmplPruefung().Pruefe(element);
        }
    }
}
