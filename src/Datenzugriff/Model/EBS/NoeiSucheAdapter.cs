using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class NoeiSucheAdapter : IIAbbildungSucheAdapter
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
            // SELECT * returns every column, but only noei_bez and noei_eigenschaft are mapped.
            // Ordering by both decides which rows TOP keeps.
            return "SELECT TOP {0} * FROM dbo.noei WHERE noei_mandant = @Mandant AND (noei_eigenschaft LIKE @SuchText OR noei_bez LIKE @SuchText) ORDER BY noei_eigenschaft, noei_bez";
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
            // Status is set to Original for each loaded row.
            return new NoeiSuche()
            {
                noei_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "noei_bez"),
                noei_eigenschaft = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "noei_eigenschaft"),
                Status = ElementStatus.Original
            };
        }
    }
}
