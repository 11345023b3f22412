/*
 * Abstraction for creating and deleting a directory given by its path.
 */
namespace ElvoNex.Datenzugriff.Implementationen
{
    public interface IVerzeichnisBasisOperationen
    {
        void ErstelleVerzeichnis(string pfad);
        void LoescheVerzeichnis(string pfad);
    }
}
