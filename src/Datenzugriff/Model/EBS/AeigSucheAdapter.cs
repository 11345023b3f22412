using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Search adapter for dbo.Aeig. The placeholder {0} in the query takes the maximum number of
    /// rows.
    /// </summary>
    public class AeigSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }
        /// <summary>
        /// Liefert den SQL Statement, welcher zum Suchen nach den gewünschten Abbildungsobjekten benötigt wird.
        /// Der SQL Statement muss einmal das ein "TOP {0}" enthalten, ansonsten wird keine Begrenzung der
        /// Ergebnisliste durchgeführt.
        /// </summary>
        /// <returns></returns>
        public string SqlSelectSuchergebnis()
        {
            // Besides @Mandant and @SuchText, the caller must supply @Filter, which limits rows to
            // one aeig_key_aebe. Ordering by aeig_bez decides which rows TOP keeps.
            return "SELECT TOP {0} aeig_bez, aeig_aeig FROM dbo.Aeig WHERE aeig_mandant = @Mandant AND (aeig_aeig LIKE @SuchText OR  aeig_bez LIKE @SuchText) AND aeig_key_aebe = @Filter ORDER BY aeig_bez";
        }

        /// <summary>
        /// Erzeugt aus einem Datensatz, welcher der in der Methode <see cref="SqlSelectSuchergebnis"/> ermittelten
        /// SQL-Select Befehl zurückgeliefert wurde, sein zugehöriges Abbildungsobjekt.
        /// Gibt an, welche Tabellenspalten in welches Attribut des Abbildungsobjektes geschrieben werden.
        /// </summary>
        /// <param name="datensatz"></param>
        /// <returns></returns>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Only the two columns in the SELECT list can be read here.
            return new AeigSuche()
            {
                aeig_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "aeig_bez"),
                aeig_aeig = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "aeig_aeig")
            };
        }
    }
}
