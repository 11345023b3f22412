namespace ElvoNex.Datenzugriff.Kern.Datenbankabstraktion
{
}
