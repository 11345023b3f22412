using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class VereSucheAdapter : IIAbbildungSucheAdapter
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
            // The pattern is tested against vere_verein and vere_bez. Ordering by vere_verein
            // decides which rows TOP keeps.
            return "SELECT TOP {0} vere_verein, vere_bez FROM dbo.vere WHERE vere_mandant = @Mandant AND (vere_verein LIKE @SuchText OR vere_bez LIKE @SuchText) ORDER BY vere_verein";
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
            // Both columns are read as string. Unlike several other adapters, this one does not
            // set Status.
            return new VereSuche()
            {
                vere_verein = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vere_verein"),
                vere_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vere_bez"),
            };
        }
    }
}
