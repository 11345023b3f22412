namespace GlobaleDefinitionen.Backend.Models.Definitionen
{
}
