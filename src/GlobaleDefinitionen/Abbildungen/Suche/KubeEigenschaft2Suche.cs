namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche nach Kundeneigenschaften der Eigenschaft 2.
    /// </summary>
    public class KubeEigenschaft2Suche : KubeSuche
    {
    }
}
