namespace GlobaleDefinitionen.Backend.DatenakzesserThemen
{
}
