namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche nach Kundeneigenschaften der Eigenschaft 1.
    /// </summary>
    public class KubeEigenschaft1Suche : KubeSuche
    {
    }
}
