namespace GlobaleDefinitionen.Vedes
{
}
