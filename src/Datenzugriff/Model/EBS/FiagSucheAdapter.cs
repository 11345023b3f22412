using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FiagSucheAdapter : IIAbbildungSucheAdapter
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
            // The pattern is tested against fiag_kurz and fiag_fiagr, and ordering by fiag_fiagr
            // decides which rows TOP keeps. fiag_ztlg_key_fili is selected only so the mapping can
            // read it.
            return "SELECT TOP {0} fiag_fiagr, fiag_kurz, fiag_ztlg_key_fili FROM dbo.fiag WHERE fiag_mandant = @Mandant AND (fiag_kurz LIKE @SuchText OR fiag_fiagr LIKE @SuchText) ORDER BY fiag_fiagr";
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
            // fiag_ztlg_key_fili is read as int and the other two columns as string. Status is set
            // to Original.
            return new FiagSuche()
            {
                fiag_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fiag_kurz"),
                fiag_fiagr = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fiag_fiagr"),
                fiag_ztlg_key_fili = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "fiag_ztlg_key_fili"),
                Status = ElementStatus.Original
            };
        }
    }
}
