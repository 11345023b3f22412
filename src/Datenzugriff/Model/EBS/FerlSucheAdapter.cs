using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FerlSucheAdapter : IIAbbildungSucheAdapter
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
            // For example, "A12%" matches ferl_fkat = 'A' where ferl_ferl or ferl_bez is LIKE
            // '12%'. When LEN is below 1, the first branch returns no rows, and LEN ignores
            // trailing spaces. No @Mandant condition applies, and {0} appears only in the ELSE
            // branch.
            return @"
IF LEN(@SuchText) < 1
    SELECT * FROM dbo.ferl WHERE 1 = 0
ELSE
    SELECT TOP {0} * 
    FROM dbo.ferl 
    WHERE (ferl_ferl LIKE SUBSTRING(@SuchText, 2, LEN(@SuchText) - 1) 
                OR ferl_bez LIKE SUBSTRING(@SuchText, 2, LEN(@SuchText) - 1)) 
            AND ferl_fkat = SUBSTRING(@SuchText, 1, 1) 
    ORDER BY ferl_ferl, ferl_bez";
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
            return new FerlSuche()
            {
                ferl_ferl = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "ferl_ferl"),
                ferl_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "ferl_Bez"),
                Status = ElementStatus.Original
            };
        }
    }
}
