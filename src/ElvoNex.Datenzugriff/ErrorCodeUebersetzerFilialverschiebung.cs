namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Übersetzt die Fehler der Filialverschiebung.
    /// </summary>
    public class ErrorCodeUebersetzerFilialverschiebung : ErrorCodeUebersetzer
    {
    }
}
