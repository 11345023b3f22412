namespace GlobaleDefinitionen
{
    /// <summary>
    /// Contributes nothing itself, so Funt rows are checked by PruefungBasis&lt;Funt&gt;.
    /// </summary>
    public class FuntPruefung : PruefungBasis<Funt>
    {
    }
}
