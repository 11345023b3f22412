/*
 * Inherits GrgaSucheAdapter unchanged: same query, same mapping to GrgaSuche.
 */
namespace ElvoNex.Datenzugriff
{
    public class GroessengangPrio2SucheAdapter : GrgaSucheAdapter
    {
    }
}
