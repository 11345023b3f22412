/*
 * Reads and writes rows of dbo.lfkn, keyed by mandant, lieferant key and filiale key, through the
 * inherited DatenMapper<Lfkn>. HoleFilialenFuerLieferant builds the mandant and lieferant
 * parameters and runs a query that joins every filiale of the mandant to its optional lfkn row for
 * that lieferant. It returns the rows as Lfkn objects, or an empty list after logging any
 * exception. ErzeugeDatenObjektAus also copies the filiale number and short name from the fili
 * columns into each object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Funktionen für den Zugriff auf die Tabelle Lfkn.
    /// </summary>
    public class LfknMapper : DatenMapper<Lfkn>, ILfknMapper
    {
        #region Fields

        /// <summary>
        /// Sql für die Ermittlung der alle Filialen für einen Lieferanten.
        /// </summary>
        protected string _SqlSelectAlleFilisFuerLief;

        #endregion

        /// <summary>
        /// Fügt zusätzliche Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list returns only the mandant column, one row per entry of the requested
            // mandant.
            _SqlSelectKurzliste = "SELECT lfkn_mandant FROM dbo.lfkn WHERE lfkn_mandant = @Mandant";
            // Starts from dbo.fili, so every filiale with a key above 0 yields one row; the
            // lieferant condition sits in the ON clause of the LEFT JOIN, so filialen without an
            // lfkn entry are kept. For those, ISNULL fills lfkn_key_lief from the parameter and
            // lfkn_key_fili from fili_key_fili, while lfkn_kundennummer, lfkn_mandant and the
            // dates stay NULL. Filialen 1, 2 and 3 with an entry only for filiale 2 and lieferant
            // 5 give rows keyed 5/1, 5/2 and 5/3, and only 5/2 has a customer number.
            _SqlSelectAlleFilisFuerLief = @"
SELECT ISNULL(lfkn_key_lief, @LfknKeyLief) lfkn_key_lief, ISNULL(lfkn_key_fili, fili_key_fili) lfkn_key_fili, lfkn_kundennummer, lfkn_mandant, lfkn_editor, lfkn_editdat, lfkn_anlagedatum, fili_key_fili, fili_fili, fili_kurz 
FROM dbo.fili 
LEFT JOIN dbo.lfkn ON lfkn_mandant = fili_mandant AND lfkn_key_fili = fili_key_fili AND lfkn_key_lief = @LfknKeyLief
WHERE fili_mandant = @Mandant AND fili_key_fili > 0 
";
        }

        /// <summary>
        /// Ermittelt alle Filialen für einen Lieferanten.
        /// </summary>
        /// <returns>Elementliste.</returns>
        public IList<Lfkn> HoleFilialenFuerLieferant(ServerParameter serverParameter, int keyLief)
        {
            // Any exception is logged and turned into an empty list, so callers get the same
            // result for a failure as for a mandant without filialen.
            try
            {
                var parameter = _ErstelleParameterListeFuerLieferant(serverParameter.Mandant, keyLief);
                var liste = _HoleElementeFuer(serverParameter, _SqlSelectAlleFilisFuerLief, parameter);

                return liste;
            }
            catch (Exception ex)
            {
                // The log entry carries the user id and the fixed tag "IPOS".
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return new List<Lfkn>();
            }
        }

        /// <summary>
        /// Erstellt die Parameterliste für das Laden der Filialen für einen bestimmten Lieferanten.
        /// </summary>
        /// <param name="mandant">Mandant.</param>
        /// <param name="keyLief">keyLief.</param>
        /// <returns>Parameter.</returns>
        private IDataParameter[] _ErstelleParameterListeFuerLieferant(byte mandant, int keyLief)
        {
            // The names @Mandant and @LfknKeyLief must match the placeholders in
            // _SqlSelectAlleFilisFuerLief.
            return new IDataParameter[] 
                { 
                    Abfragen.ErzeugeParameter("@Mandant", mandant),
                    Abfragen.ErzeugeParameter("@LfknKeyLief", keyLief)
                };
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt aus dem übergebenen Datensatz.
        /// </summary>
        /// <param name="datensatz">Zu konvertierender Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override Lfkn ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Lfkn();

            // In join rows for filialen without an lfkn entry this column is NULL, so its value
            // there depends on how _ErmittleWert treats NULL.
            element.lfkn_mandant = _ErmittleWert<byte>(datensatz, "lfkn_mandant");
            element.lfkn_key_lief = _ErmittleWert<int>(datensatz, "lfkn_key_lief");
            element.lfkn_key_fili = _ErmittleWert<int>(datensatz, "lfkn_key_fili");
            element.lfkn_kundennummer = _ErmittleWert<string>(datensatz, "lfkn_kundennummer");
            element.lfkn_editor = _ErmittleWert<short>(datensatz, "lfkn_editor");
            element.lfkn_editdat = _ErmittleWert<DateTime>(datensatz, "lfkn_editdat");
            element.lfkn_anlagedatum = _ErmittleWert<DateTime>(datensatz, "lfkn_anlagedatum");
            // These two fields come from the fili columns that _SqlSelectAlleFilisFuerLief
            // supplies through its join.
            element.lfkn_filialnummer = _ErmittleWert<decimal>(datensatz, "fili_fili");
            element.lfkn_filialbezeichnung = _ErmittleWert<string>(datensatz, "fili_kurz");

            // The Geladen status is set even for join rows that have no stored lfkn entry.
            element.Status = ElementStatus.Geladen;

            return element;
        }

        /// <summary>
        /// Fügt generierte Sql Statements hinzu.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Single rows, updates and deletes are addressed by mandant, lieferant key and filiale
            // key; the update changes the customer number, editor and dates but not the key.
            _SqlSelectAlle = "SELECT * FROM dbo.lfkn WHERE lfkn_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.lfkn "
    + "WHERE lfkn_mandant = @LfknMandant "
    + "  AND lfkn_key_lief = @LfknKeyLief "
    + "  AND lfkn_key_fili = @LfknKeyFili"; _SqlDelete = "DELETE FROM dbo.lfkn "
    + "WHERE lfkn_mandant = @LfknMandant "
    + "  AND lfkn_key_lief = @LfknKeyLief "
    + "  AND lfkn_key_fili = @LfknKeyFili"; _SqlUpdate = ""
    + " UPDATE dbo.lfkn "
    + "   SET lfkn_kundennummer = @LfknKundennummer,"
    + "       lfkn_editor = @LfknEditor,"
    + "       lfkn_editdat = @LfknEditdat,"
    + "       lfkn_anlagedatum = @LfknAnlagedatum "
    + "WHERE lfkn_mandant = @LfknMandant "
    + "  AND lfkn_key_lief = @LfknKeyLief "
    + "  AND lfkn_key_fili = @LfknKeyFili"; _SqlInsert = ""
    + "INSERT dbo.lfkn ("
    + "    lfkn_mandant,"
    + "    lfkn_key_lief,"
    + "    lfkn_key_fili,"
    + "    lfkn_kundennummer,"
    + "    lfkn_editor,"
    + "    lfkn_editdat,"
    + "    lfkn_anlagedatum"
    + ") VALUES ("
    + "    @LfknMandant,"
    + "    @LfknKeyLief,"
    + "    @LfknKeyFili,"
    + "    @LfknKundennummer,"
    + "    @LfknEditor,"
    + "    @LfknEditdat,"
    + "    @LfknAnlagedatum"
    + ")"; _SqlDeleteFuerFilter = "DELETE FROM dbo.lfkn WHERE lfkn_mandant = @Mandant";
        }

        /// <summary>
        /// Prüft die Schlüsselfelder des übergebenen Datenobjektes.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        protected override void _PruefeSchluesselFelder(Lfkn element)
        {
            // Only the mandant is checked, so lieferant or filiale keys of 0 pass.
            if (element.lfkn_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Speicherung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Lfkn element)
        {
            // Supplies the seven placeholders of _SqlInsert and _SqlUpdate; filiale number and
            // name are not written back.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@LfknMandant", element.lfkn_mandant),
                Abfragen.ErzeugeParameter("@LfknKeyLief", element.lfkn_key_lief),
                Abfragen.ErzeugeParameter("@LfknKeyFili", element.lfkn_key_fili),
                Abfragen.ErzeugeParameter("@LfknKundennummer", element.lfkn_kundennummer),
                Abfragen.ErzeugeParameter("@LfknEditor", element.lfkn_editor),
                Abfragen.ErzeugeParameter("@LfknEditdat", element.lfkn_editdat),
                Abfragen.ErzeugeParameter("@LfknAnlagedatum", element.lfkn_anlagedatum)
            };
        }

        /// <summary>
        /// Erstellt eine Parameterliste des übergebenen Datenobjektes für die Löschung.
        /// </summary>
        /// <param name="element">Zu prüfendes Datenobjekt.</param>
        /// <returns>Parameterliste.</returns>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Lfkn element)
        {
            // Only the three key columns, matching _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[] 
            { 
                Abfragen.ErzeugeParameter("@LfknMandant", element.lfkn_mandant),
                Abfragen.ErzeugeParameter("@LfknKeyLief", element.lfkn_key_lief),
                Abfragen.ErzeugeParameter("@LfknKeyFili", element.lfkn_key_fili)
            };
        }

        /// <summary>
        /// Setzt die aktuellen Fehlermeldungen für das übergebenen Element.
        /// </summary>
        /// <param name="element">Datenobjekt.</param>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Lfkn element)
        {
            // Replaces any earlier messages with a fresh LfknPruefung result.
            AktuelleFehlermeldungen = new LfknPruefung().Pruefe(element);
        }
    }
}
