using System;
using System.Data;
using GlobaleDefinitionen;
using ElvoNex.Tools.Methoden;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Maps rows of dbo.arlt. A row is identified by mandant, agru and aaus, with arlt_differenz as
    /// its only data column.
    /// </summary>
    public class ArltMapper :
        DatenMapper<Arlt>,
        IArltMapper
    {
        #region Methoden

        /// <summary>
        /// Definiert alle SQL-Statements, die nicht automatisch generiert werden.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Selects just arlt_mandant for the short list.
            _SqlSelectKurzliste = @"SELECT arlt_mandant
                                          FROM dbo.arlt                                          
                                         WHERE arlt_mandant = @Mandant";
        }

        /// <summary>
        /// Definiert alle automatisch generierten SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Uses @Mandant, which is bound separately from the element parameters.
            _SqlSelectAlle =
                @"SELECT * 
                    FROM dbo.arlt 
                   WHERE arlt_mandant = @Mandant";

            _SqlSelectEinen =
                @"SELECT * 
                    FROM dbo.arlt 
                   WHERE arlt_mandant = @ArltMandant
                     AND arlt_key_agru = @ArltKeyAgru
                     AND arlt_key_aaus = @ArltKeyAaus";

            _SqlDelete =
                @"DELETE FROM dbo.arlt
                   WHERE arlt_mandant = @ArltMandant
                     AND arlt_key_agru = @ArltKeyAgru
                     AND arlt_key_aaus = @ArltKeyAaus";

            // Only arlt_differenz changes. The key columns are used solely to find the row.
            _SqlUpdate =
                @" UPDATE dbo.arlt
                 SET arlt_differenz = @ArltDifferenz
				   WHERE arlt_mandant = @ArltMandant
                     AND arlt_key_agru = @ArltKeyAgru
                     AND arlt_key_aaus = @ArltKeyAaus";

            // Its parameter names are the same as in _SqlUpdate, so one parameter list serves
            // both.
            _SqlInsert =
                @"INSERT dbo.arlt (arlt_mandant, arlt_key_agru, arlt_key_aaus, arlt_differenz)
            VALUES (@ArltMandant, @ArltKeyAgru, @ArltKeyAaus, @ArltDifferenz)";

            // Deletes every row of the given mandant.
            _SqlDeleteFuerFilter =
                @"DELETE FROM dbo.arlt 
                   WHERE arlt_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder für Löschen, Lesen und Speichern.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        /// <exception cref="ArgumentException">
        /// Mindestens ein Schlüsselfeld des Elementes enthält einen ungültigen Wert.
        /// </exception>
        protected override void _PruefeSchluesselFelder(Arlt element)
        {
            // Rejects a zero or negative mandant or aaus with an ArgumentException before any
            // statement runs.
            if (element.arlt_mandant <= 0 ||
                element.arlt_key_aaus <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt anhand der übergebenen Datenzeile.
        /// </summary>
        /// <param name="datensatz">Der zu verwendende Datensatz.</param>
        /// <returns>Das erzeugte Datenobjekt.</returns>
        public override Arlt ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Arlt element = new Arlt();

            // Mandant and aaus are read as Byte (0 to 255) and differenz as Int16, range -32768 to
            // 32767.
            element.arlt_mandant = _ErmittleWert<Byte>(datensatz, "arlt_mandant");
            element.arlt_key_agru = _ErmittleWert<Int32>(datensatz, "arlt_key_agru");
            element.arlt_key_aaus = _ErmittleWert<Byte>(datensatz, "arlt_key_aaus");
            element.arlt_differenz = _ErmittleWert<Int16>(datensatz, "arlt_differenz");

            // Set after all columns are read.
            element.Status = ElementStatus.DatenVollstaendig;
            return element;
        }

        /// <summary>
        /// Erzeugt die Parameterliste zu einer Speicherung.
        /// </summary>
        /// <param name="element">Das zu speichernde Element.</param>
        /// <returns>Die fertige Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Arlt element)
        {
            // Must cover all placeholders of _SqlInsert and _SqlUpdate under the same names.
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArltMandant", element.arlt_mandant),
                Abfragen.ErzeugeParameter("@ArltKeyAgru", element.arlt_key_agru),
                Abfragen.ErzeugeParameter("@ArltKeyAaus", element.arlt_key_aaus),
                Abfragen.ErzeugeParameter("@ArltDifferenz", element.arlt_differenz)
            };
        }

        /// <summary>
        /// Erzeugt die Parameterliste zu einer Löschung.
        /// </summary>
        /// <param name="element">Das zu löschende Element.</param>
        /// <returns>Die fertige Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Arlt element)
        {
            // Key parameters only, matching the WHERE of _SqlDelete and _SqlSelectEinen.
            return new[]
            {
                Abfragen.ErzeugeParameter("@ArltMandant", element.arlt_mandant),
                Abfragen.ErzeugeParameter("@ArltKeyAgru", element.arlt_key_agru),
                Abfragen.ErzeugeParameter("@ArltKeyAaus", element.arlt_key_aaus)
            };
        }

        /// <summary>
        /// Setzt die <see cref="DatenMapper{T}.AktuelleFehlermeldungen"/> für
        /// das angegebene Element.
        /// </summary>
        /// <param name="element">Das zu prüfende Element.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Arlt element)
        {
            // Throws InvalidCastException if Arlt does not implement IAbbildung.
            var objekt = (IAbbildung) element;

            // Overwrites any earlier messages.
            AktuelleFehlermeldungen = new ArltPruefung().Pruefe(objekt);
        }

        #endregion Methoden
    }
}
