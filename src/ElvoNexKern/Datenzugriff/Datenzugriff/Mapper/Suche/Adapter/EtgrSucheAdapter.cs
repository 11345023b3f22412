/*
 * Provides two searches over dbo.etgr. The first lists distinct category and name pairs whose name
 * matches the search text within a given category. The second lists the numbered size entries for
 * one exact name and category. Each adapter pairs its SQL with a mapper that reads the selected
 * columns into its own search object.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class EtgrSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Unlike most searches here, this text has no TOP {0} placeholder. DISTINCT collapses
            // rows that share category and name, and @Filter supplies the category to match
            // exactly.
            return @"SELECT Distinct [etgr_kategorie],[etgr_bez] FROM dbo.etgr WHERE etgr_mandant = @Mandant AND (etgr_bez LIKE @SuchText AND etgr_kategorie = @Filter) ORDER BY etgr_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new EtgrSuche();

            s.etgr_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "etgr_bez");
            s.etgr_kategorie = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "etgr_kategorie");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }

    public class EtgrGroesseSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // @Filter is compared for equality with etgr_bez, the name column the first adapter
            // returns, while @Kategorie restricts the category. Ordering by etgr_lfdnr keeps the
            // sizes in their numbered sequence.
            return @"SELECT [etgr_lfdnr],[etgr_groesse],[etgr_kategorie] FROM dbo.etgr
                     WHERE etgr_mandant = @Mandant
                     AND (etgr_bez = @Filter AND etgr_kategorie = @Kategorie)
                     ORDER BY etgr_lfdnr";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new EtgrGroesseSuche();

            s.etgr_lfdnr = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "etgr_lfdnr");
            s.etgr_groesse = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "etgr_groesse");
            s.etgr_kategorie = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "etgr_kategorie");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
