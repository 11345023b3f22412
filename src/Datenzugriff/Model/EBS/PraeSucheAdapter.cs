using System;
using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class PraeSucheAdapter : IIAbbildungSucheAdapter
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
            // prae_ab and prae_bis are selected only for the mapping and take no part in the
            // search. Ordering by prae_praemie decides which rows TOP keeps.
            return "SELECT TOP {0} prae_praemie, prae_bez, prae_ab, prae_bis FROM dbo.prae WHERE prae_mandant = @Mandant AND (prae_praemie LIKE @SuchText OR prae_bez LIKE @SuchText) ORDER BY prae_praemie";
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
            // prae_ab is read as DateTime and prae_bis as a nullable DateTime, so a missing end
            // date stays null.
            return new PraeSuche()
            {
                prae_praemie = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "prae_praemie"),
                prae_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "prae_bez"),
                prae_ab= AbfragenAusfuehrer.ErmittleWert<DateTime>(datensatz, "prae_ab"),
                prae_bis = AbfragenAusfuehrer.ErmittleWert<DateTime?>(datensatz, "prae_bis"),
            };
        }
    }
}
