namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche nach Kundeneigenschaften der Eigenschaft 5.
    /// </summary>
    public class KubeEigenschaft5Suche : KubeSuche
    {
    }
}
