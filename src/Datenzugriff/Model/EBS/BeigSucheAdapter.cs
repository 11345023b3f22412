using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class BeigSucheAdapter : IIAbbildungSucheAdapter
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
            // One @SuchText pattern is tested against beig_eigenschaft and beig_bez. Ordering by
            // beig_bez decides which rows TOP keeps.
            return "SELECT TOP {0} beig_bez, beig_eigenschaft FROM dbo.beig WHERE beig_mandant = @Mandant AND (beig_eigenschaft LIKE @SuchText OR  beig_bez LIKE @SuchText) ORDER BY beig_bez";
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
            // Only the two columns in the SELECT list can be read here. Both are read as string.
            return new BeigSuche()
            {
                beig_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "beig_bez"),
                beig_eigenschaft = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "beig_eigenschaft")
            };
        }
    }
}
