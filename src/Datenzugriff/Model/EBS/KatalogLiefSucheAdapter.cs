using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Search adapter that joins dbo.lief with one adre row. SqlSelectSuchergebnis is virtual so
    /// subclasses can change the filter while keeping the mapping.
    /// </summary>
    public class KatalogLiefSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }
        /// <summary>
        /// Liefert den SQL Statement, welcher zum Suchen nach den gewünschten Abbildungsobjekten benötigt wird.
        /// Der SQL Statement muss einmal das ein "TOP {0}" enthalten, ansonsten wird keine Begrenzung der
        /// Ergebnisliste durchgeführt.
        /// </summary>
        /// <returns></returns>
        public virtual string SqlSelectSuchergebnis()
        {
            // The adre conditions sit in the LEFT JOIN, so a lief row without a matching address
            // still appears, with null adre columns. Only rows with lief_key_lief above 0, a
            // non-blank lief_ilnummer and no lief_deldat value pass. lief_lief is converted to
            // VARCHAR so that LIKE can match it.
            var sqlBefehl = @"
SELECT DISTINCT TOP {0} lief_mandant, lief_key_lief, lief_lief, lief_kurz, adre_name1, adre_plz, adre_ort, adre_land, lief_ilnummer, lief_mbw
    FROM dbo.lief
    LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief AND adre_typ = 1 AND adre_ansart = 1
    WHERE lief_mandant= @Mandant
    AND lief_key_lief > 0
    AND lief_ilnummer IS NOT NULL AND LTRIM(RTRIM(LIEF.lief_ilnummer)) <> ''
    AND lief_deldat IS NULL
    AND (CONVERT(VARCHAR, lief_lief) LIKE @SuchText OR lief_kurz LIKE @SuchText)
    ORDER BY lief_lief
";

            return sqlBefehl;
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
            // Every column named here must appear in each overriding query. lief_mbw is read as a
            // nullable decimal.
            return new KatalogLiefSuche()
            {
                lief_mandant = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "lief_mandant"),
                lief_key_lief = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "lief_key_lief"),
                lief_lief = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "lief_lief"),
                lief_kurz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "lief_kurz"),
                adre_name1 = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "adre_name1"),
                adre_plz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "adre_plz"),
                adre_ort = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "adre_ort"),
                adre_land = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "adre_land"),
                lief_ilnummer = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "lief_ilnummer"),
                lief_mbw = AbfragenAusfuehrer.ErmittleWert<decimal?>(datensatz, "lief_mbw"),
            };
        }
    }
}
