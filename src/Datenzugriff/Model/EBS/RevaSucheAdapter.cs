using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class RevaSucheAdapter : IIAbbildungSucheAdapter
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
            // reva_key_mwkz and reva_revk are selected only for the mapping. The pattern is tested
            // against reva_bez and reva_reva, and ordering by reva_reva decides which rows TOP
            // keeps.
            return "SELECT TOP {0} reva_bez, reva_key_mwkz, reva_reva, reva_revk FROM dbo.reva WHERE reva_mandant = @Mandant AND (reva_bez LIKE @SuchText OR reva_reva LIKE @SuchText) ORDER BY reva_reva";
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
            // reva_key_mwkz is read as a non-nullable short and reva_revk as decimal. Status is
            // set to Original.
            return new RevaSuche()
            {
                reva_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "reva_bez"),
                reva_key_mwkz = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "reva_key_mwkz"),
                reva_reva = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "reva_reva"),
                reva_revk = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "reva_revk"),
                Status = ElementStatus.Original
            };
        }
    }
}
