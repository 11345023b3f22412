namespace GlobaleDefinitionen.Backend.Enums
{
}
