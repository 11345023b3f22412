namespace GlobaleDefinitionen.Abbildungen
{
}
