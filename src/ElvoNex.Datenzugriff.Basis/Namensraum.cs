namespace ElvoNex.Datenzugriff.Basis
{
}
