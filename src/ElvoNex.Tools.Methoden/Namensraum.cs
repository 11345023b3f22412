namespace ElvoNex.Tools.Methoden
{
}
