using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FiliSucheAdapter : IIAbbildungSucheAdapter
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
            // Rows with a value in fili_deldat are left out. fili_key_fili is selected but not
            // searched, because the mapping reads it.
            return "SELECT TOP {0} fili_key_fili, fili_fili, fili_kurz FROM dbo.fili WHERE fili_mandant = @Mandant AND fili_deldat IS NULL AND (fili_fili LIKE @SuchText OR  fili_kurz LIKE @SuchText) ORDER BY fili_fili";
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
            // fili_key_fili is read as int and fili_fili as decimal. These names must match the
            // SELECT list.
            return new FiliSuche()
            {
                fili_key_fili = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "fili_key_fili"),
                fili_fili = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "fili_fili"),
                fili_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fili_kurz")
            };
        }
    }
}
