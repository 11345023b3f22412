using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Base search adapter for dbo.tbst. Subclasses set _Kategorie in their constructor to choose
    /// which category is searched.
    /// </summary>
    public class TbstSuchAdapter : IIAbbildungSucheAdapter
    {
        /// <summary>
        /// Read on every call of SqlSelectSuchergebnis. When it is null, the category literal is
        /// left empty.
        /// </summary>
        protected string _Kategorie;

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        /// <summary>
        /// Liefert den SQL Statement, welcher zum Suchen nach den gewünschten Abbildungsobjekten benötigt wird.
        /// Der SQL Statement muss einmal das ein "TOP {0}" enthalten, ansonsten wird keine Begrenzung der
        /// Ergebnisliste durchgeführt.
        /// </summary>
        /// <returns></returns>
        public string SqlSelectSuchergebnis()
        {
            // The #Kat marker sits inside single quotes, so the category value is inserted as text
            // rather than bound as a parameter. Ordering by tbst_bezeichnung decides which rows
            // TOP keeps.
            var sql = @"
SELECT TOP {0} [tbst_key_tbst],  [tbst_schluessel], [tbst_kategorie], [tbst_kuerzel], [tbst_bezeichnung], [tbst_kennzeichen]
  FROM dbo.tbst
 WHERE ([tbst_kuerzel] LIKE @SuchText 
    OR [tbst_bezeichnung] LIKE @SuchText)
   AND [tbst_kategorie] = '#Kat'
ORDER BY [tbst_bezeichnung]
";
            var result = sql.Replace("#Kat", _Kategorie ?? string.Empty);
            return result;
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
            // tbst_key_tbst is read as int and tbst_kennzeichen as bool. Status is set to
            // Original.
            return new TbstSuche()
            {
                tbst_key_tbst = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "tbst_key_tbst"),
                tbst_schluessel = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "tbst_schluessel"),
                tbst_kuerzel = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "tbst_kuerzel"),
                tbst_bezeichnung = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "tbst_bezeichnung"),
                tbst_kategorie = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "tbst_kategorie"),
                tbst_kennzeichen = AbfragenAusfuehrer.ErmittleWert<bool>(datensatz, "tbst_kennzeichen"),
                Status = ElementStatus.Original
            };
        }
    }
}
