using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class SharSucheAdapter : IIAbbildungSucheAdapter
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
            // The pattern is tested against shar_bez and shar_shar. Ordering by shar_shar decides
            // which rows TOP keeps.
            return "SELECT TOP {0} shar_bez, shar_shar FROM dbo.shar WHERE (shar_bez LIKE @SuchText OR shar_shar LIKE @SuchText) ORDER BY shar_shar";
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
            // shar_shar is read as a nullable short. Status is set to Original.
            return new SharSuche()
            {
                shar_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "shar_bez"),
                shar_shar = AbfragenAusfuehrer.ErmittleWert<short?>(datensatz, "shar_shar"),
                Status = ElementStatus.Original
            };
        }
    }
}
