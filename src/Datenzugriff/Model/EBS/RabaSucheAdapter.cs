using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class RabaSucheAdapter : IIAbbildungSucheAdapter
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
            // Only rows with raba_art above 2 pass, and only raba_bez is searched. Ordering by
            // raba_art decides which rows TOP keeps.
            return @"SELECT TOP {0} * FROM dbo.raba WHERE raba_mandant = @Mandant AND raba_art > 2  AND (raba_bez LIKE @SuchText) ORDER BY raba_art";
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
            // raba_art is read as short. Status is set to Original.
            return new RabaSuche()
            {
                raba_art = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "raba_art"),
                raba_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "raba_bez"),
                Status = ElementStatus.Original
            };
        }
    }
}
