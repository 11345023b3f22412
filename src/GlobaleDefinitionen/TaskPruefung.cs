/*
 * Adds no members, so all checking of Task comes from PruefungBasis<Task>.
 */
namespace GlobaleDefinitionen
{
    public class TaskPruefung : PruefungBasis<Task>
    {
    }
}
