/*
 * Binds PruefungBasis to Ampl and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AmplPruefung : PruefungBasis<Ampl>
    {
    }
}
