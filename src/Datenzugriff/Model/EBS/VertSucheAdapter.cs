using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class VertSucheAdapter : IIAbbildungSucheAdapter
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
            // Only rows with vert_manuelle_eingabe = 0 pass. SELECT * is needed because the
            // mapping also reads vert_key_vert and vert_filialen, which are not searched.
            return "SELECT TOP {0} * FROM dbo.vert WHERE vert_mandant = @Mandant AND vert_manuelle_eingabe = 0 AND (vert_vert LIKE @SuchText OR vert_bez LIKE @SuchText) ORDER BY vert_vert, vert_bez";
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
            // vert_key_vert and vert_vert are read as int and vert_filialen as string. Status is
            // set to Original.
            return new VertSuche()
            {
                vert_key_vert = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "vert_key_vert"),
                vert_vert = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "vert_vert"),
                vert_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vert_bez"),
                vert_filialen = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vert_filialen"),
                Status = ElementStatus.Original
            };
        }
    }
}
