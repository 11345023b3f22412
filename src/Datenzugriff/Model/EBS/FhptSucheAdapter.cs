using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class FhptSucheAdapter : IIAbbildungSucheAdapter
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
            // For example, "A01X%" gives fhpt_fkat = 'A', fhpt_ferl = '01' and the pattern 'X%'.
            // When LEN is below 3, the first branch returns no rows. {0} appears only in the ELSE
            // branch, and no @Mandant condition applies.
            return @"
IF LEN(@SuchText) < 3
    SELECT * FROM dbo.ferl WHERE 1 = 0
ELSE
    SELECT TOP {0} * 
    FROM dbo.fhpt 
    WHERE (fhpt_fhpt LIKE SUBSTRING(@SuchText, 4, LEN(@SuchText) - 3) 
                OR fhpt_bez LIKE SUBSTRING(@SuchText, 4, LEN(@SuchText) - 3)) 
            AND fhpt_fkat = SUBSTRING(@SuchText, 1, 1) 
            AND fhpt_ferl = SUBSTRING(@SuchText, 2, 2)  
    ORDER BY fhpt_fhpt, fhpt_bez";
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
            return new FhptSuche()
            {
                fhpt_fhpt = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fhpt_fhpt"),
                fhpt_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "fhpt_Bez"),
                Status = ElementStatus.Original
            };
        }
    }
}
