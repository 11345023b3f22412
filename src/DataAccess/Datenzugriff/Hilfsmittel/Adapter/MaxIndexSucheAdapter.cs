/*
 * Declares an empty subclass; all behaviour comes from GroessenSuchAdapter.
 */
namespace ElvoNex.Datenzugriff
{
	public class MaxIndexSucheAdapter : GroessenSuchAdapter
	{
	}
}
