/*
 * Carries one search hit as three kube_ columns plus Status.
 */
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche (KubeEigenschaftSucheAdapter).
    /// </summary>
    public class KubeSuche : IAbbildung
    {
        /// <summary>
        /// A byte kept apart from Status; setting one does not change the other.
        /// </summary>
        public byte kube_statuske { get; set; }

        public decimal kube_kube { get; set; }

        public string kube_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
