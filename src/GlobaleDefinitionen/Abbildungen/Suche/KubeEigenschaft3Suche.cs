namespace GlobaleDefinitionen.Abbildungen.Suche
{
    /// <summary>
    /// Ein Treffer der Suche nach Kundeneigenschaften der Eigenschaft 3.
    /// </summary>
    public class KubeEigenschaft3Suche : KubeSuche
    {
    }
}
