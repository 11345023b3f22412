namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche nach Kundeneigenschaften der Eigenschaft 4.
    /// </summary>
    public class KubeEigenschaft4Suche : KubeSuche
    {
    }
}
