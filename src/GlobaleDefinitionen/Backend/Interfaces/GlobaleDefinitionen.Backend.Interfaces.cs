namespace GlobaleDefinitionen.Backend.Interfaces
{
}
