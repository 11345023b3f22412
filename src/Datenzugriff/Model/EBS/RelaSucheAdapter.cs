using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class RelaSucheAdapter : IIAbbildungSucheAdapter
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
            // SELECT * returns every column, but only rela_rela and rela_bez are mapped. Ordering
            // by both decides which rows TOP keeps.
            return "SELECT TOP {0} * FROM dbo.rela WHERE rela_mandant = @Mandant AND (rela_rela LIKE @SuchText OR rela_bez LIKE @SuchText) ORDER BY rela_rela, rela_bez";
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
            return new RelaSuche()
            {
                rela_rela = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "rela_rela"),
                rela_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "rela_bez"),
                Status = ElementStatus.Original,
            };
        }
    }
}
