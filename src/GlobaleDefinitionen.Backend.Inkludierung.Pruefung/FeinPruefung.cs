/*
 * Applies the PruefungBasis checks to Fein objects unchanged; the class declares no members of its
 * own.
 */
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Backend.Inkludierung.Pruefung
{
    public class FeinPruefung : PruefungBasis<Fein>
    {
    }
}
