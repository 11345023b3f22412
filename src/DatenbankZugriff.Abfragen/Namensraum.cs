namespace DatenbankZugriff.Abfragen
{
}
