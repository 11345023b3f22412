/*
 * Empty body, so Form rows are checked solely by PruefungBasis<Form>.
 */
namespace GlobaleDefinitionen
{
    public class FormPruefung : PruefungBasis<Form>
    {
    }
}
