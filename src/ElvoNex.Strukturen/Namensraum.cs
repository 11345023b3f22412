namespace ElvoNex.Strukturen
{
}
