namespace ElvoNex.Datenzugriff.Auswertungsthemen.Umsatz
{
}
