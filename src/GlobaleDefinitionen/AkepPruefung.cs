/*
 * Binds PruefungBasis to Akep and adds no members of its own.
 */
namespace GlobaleDefinitionen
{
    public class AkepPruefung : PruefungBasis<Akep>
    {
    }
}
