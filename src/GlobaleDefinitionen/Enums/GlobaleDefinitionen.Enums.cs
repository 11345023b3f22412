namespace GlobaleDefinitionen.Enums
{
}
