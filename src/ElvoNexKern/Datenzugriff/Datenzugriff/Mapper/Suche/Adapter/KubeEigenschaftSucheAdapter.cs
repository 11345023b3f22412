/*
 * Defines one generic search over dbo.kube split into five property kinds. The abstract base
 * writes the property number into the WHERE clause and maps rows into the search type T. Each of
 * the five subclasses only fixes that number, from 1 to 5, and its matching result type.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Suche;

namespace ElvoNex.Datenzugriff
{
    public abstract class KubeEigenschaftSucheAdapter<T> : IIAbbildungSucheAdapter
        where T : KubeSuche, new()
    {
        /// <summary>
        /// Each subclass returns a constant here. The value is written into the SQL as a literal
        /// rather than passed as a parameter.
        /// </summary>
        protected abstract byte _EigenschaftNr { get; }

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Only the middle piece goes through string.Format, so its {0} becomes the property
            // number; for example, 3 gives " AND kube_statuske = 3". The TOP {0} in the first
            // piece is concatenated unchanged and is filled later.
            return
                 @"SELECT TOP {0} kube_statuske, kube_kube, kube_bez FROM dbo.kube WHERE kube_mandant = @Mandant" +
                 string.Format(@" AND kube_statuske = {0}", _EigenschaftNr) +
                 @" AND (kube_kube LIKE @SuchText OR kube_bez LIKE @SuchText) ORDER BY kube_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new T();

            s.kube_statuske = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "kube_statuske");
            // kube_kube is read as a decimal, while the code columns of most other searches here
            // are strings.
            s.kube_kube = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "kube_kube");
            s.kube_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "kube_bez");

            return s;
        }
    }

    public class KubeEigenschaft1SucheAdapter : KubeEigenschaftSucheAdapter<KubeEigenschaft1Suche>
    {
        protected override byte _EigenschaftNr => 1;
    }

    public class KubeEigenschaft2SucheAdapter : KubeEigenschaftSucheAdapter<KubeEigenschaft2Suche>
    {
        protected override byte _EigenschaftNr => 2;
    }

    public class KubeEigenschaft3SucheAdapter : KubeEigenschaftSucheAdapter<KubeEigenschaft3Suche>
    {
        protected override byte _EigenschaftNr => 3;
    }

    public class KubeEigenschaft4SucheAdapter : KubeEigenschaftSucheAdapter<KubeEigenschaft4Suche>
    {
        protected override byte _EigenschaftNr => 4;
    }

    public class KubeEigenschaft5SucheAdapter : KubeEigenschaftSucheAdapter<KubeEigenschaft5Suche>
    {
        protected override byte _EigenschaftNr => 5;
    }
}
