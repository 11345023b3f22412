/*
 * Abstraction for moving a file from a source path to a target path.
 */
namespace ElvoNex.Datenzugriff.Implementationen
{
    public interface IDateiBasisOperationen
    {
        void Verschiebe(string quelle, string ziel);
    }
}
