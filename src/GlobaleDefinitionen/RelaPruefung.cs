namespace GlobaleDefinitionen
{
    /// <summary>
    /// No override here; Pruefe returns a new FehlerObjekt for any Rela.
    /// </summary>
    public class RelaPruefung : PruefungBasis<Rela>
    {
    }
}
