namespace ElvoNex.Tools.Abfragen.Interfaces
{
}
