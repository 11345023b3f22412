namespace GlobaleDefinitionen
{
    /// <summary>
    /// Empty subclass, so Futt rows rely entirely on PruefungBasis&lt;Futt&gt;.
    /// </summary>
    public class FuttPruefung : PruefungBasis<Futt>
    {
    }
}
