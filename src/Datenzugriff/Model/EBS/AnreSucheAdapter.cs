using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class AnreSucheAdapter : IIAbbildungSucheAdapter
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
            // One @SuchText pattern is tested against both columns. Ordering by anre_anre decides
            // which rows TOP keeps.
            return "SELECT TOP {0} anre_anre, anre_kurz FROM dbo.anre WHERE anre_mandant = @Mandant AND (anre_anre LIKE @SuchText OR anre_kurz LIKE @SuchText) ORDER BY anre_anre";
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
            // anre_anre is read as decimal and anre_kurz as string. Both names must match the
            // SELECT list.
            return new AnreSuche()
            {
                anre_anre = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "anre_anre"),
                anre_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "anre_kurz")
            };
        }

    }
}
