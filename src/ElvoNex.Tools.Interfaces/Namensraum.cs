namespace ElvoNex.Tools.Interfaces
{
}
