namespace ElvoNex.Tools.DatenbankZugriff
{
}
