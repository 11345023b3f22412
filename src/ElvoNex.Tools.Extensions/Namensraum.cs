namespace ElvoNex.Tools.Extensions
{
}
