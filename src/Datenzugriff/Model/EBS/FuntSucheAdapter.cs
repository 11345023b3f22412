using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FuntSucheAdapter : IIAbbildungSucheAdapter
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
            // For example, "A0102B%" gives funt_fkat = 'A', funt_ferl = '01', funt_fhpt = '02' and
            // the pattern 'B%'. When LEN is below 5, the first branch returns no rows. {0} appears
            // only in the ELSE branch.
            return @"
IF LEN(@SuchText) < 5
    SELECT * FROM dbo.ferl WHERE 1 = 0
ELSE
    SELECT TOP {0} * 
    FROM dbo.funt 
    WHERE (funt_funt LIKE SUBSTRING(@SuchText, 6, LEN(@SuchText) - 5) 
                OR funt_bez LIKE SUBSTRING(@SuchText, 6, LEN(@SuchText) - 5)) 
            AND funt_fkat = SUBSTRING(@SuchText, 1, 1) 
            AND funt_ferl = SUBSTRING(@SuchText, 2, 2) 
            AND funt_fhpt = SUBSTRING(@SuchText, 4, 2) 
    ORDER BY funt_funt, funt_bez";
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
            return new FuntSuche()
            {
                funt_funt = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "funt_funt"),
                funt_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "funt_Bez"),
                Status = ElementStatus.Original
            };
        }
    }
}
