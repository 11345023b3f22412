/*
 * Binds PruefungBasis to Mans and adds no members or overrides of its own.
 */
namespace GlobaleDefinitionen
{
    public class MansPruefung : PruefungBasis<Mans>
    {
    }
}
