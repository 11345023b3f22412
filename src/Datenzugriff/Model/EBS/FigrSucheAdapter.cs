using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FigrSucheAdapter : IIAbbildungSucheAdapter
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
            // One pattern is tested against figr_kurz and figr_figr. Ordering by figr_figr decides
            // which rows TOP keeps.
            return "SELECT TOP {0} figr_figr, figr_kurz FROM dbo.figr WHERE figr_mandant = @Mandant AND (figr_kurz LIKE @SuchText OR figr_figr LIKE @SuchText) ORDER BY figr_figr";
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
            // Both columns are read as string and must match the SELECT list. Status is set to
            // Original.
            return new FigrSuche()
            {
                figr_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "figr_kurz"),
                figr_figr = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "figr_figr"),
                Status = ElementStatus.Original
            };
        }
    }
}
