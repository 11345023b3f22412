using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FurnSucheAdapter : IIAbbildungSucheAdapter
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
            // furn_key_mwkz is selected only for the mapping. The pattern is tested against
            // furn_furnitur and furn_bez, and ordering by furn_furnitur decides which rows TOP
            // keeps.
            return "SELECT TOP {0} furn_furnitur, furn_bez, furn_key_mwkz FROM dbo.furn WHERE furn_mandant = @Mandant AND (furn_furnitur LIKE @SuchText OR  furn_bez LIKE @SuchText) ORDER BY furn_furnitur";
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
            // furn_furnitur is read as byte and furn_key_mwkz as a nullable short, so a missing
            // key can be carried as null.
            return new FurnSuche()
            {
                furn_furnitur= AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "furn_furnitur"),
                furn_bez= AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "furn_bez"),
                furn_key_mwkz= AbfragenAusfuehrer.ErmittleWert<short?>(datensatz, "furn_key_mwkz"),
            };
        }
    }
}
