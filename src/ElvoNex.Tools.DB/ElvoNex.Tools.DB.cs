namespace ElvoNex.Tools.DB
{
}
