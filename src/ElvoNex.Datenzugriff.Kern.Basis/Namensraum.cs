namespace ElvoNex.Datenzugriff.Kern.Basis
{
}
