namespace ElvoNex.Datenzugriff.Helper
{
}
