/*
 * Empty subclass: every check for Jzkz comes from PruefungBasis<Jzkz>.
 */
namespace GlobaleDefinitionen
{
    public class JzkzPruefung : PruefungBasis<Jzkz>
    {
    }
}
