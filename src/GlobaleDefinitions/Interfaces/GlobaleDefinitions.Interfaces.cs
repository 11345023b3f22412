namespace GlobaleDefinitions.Interfaces
{
}
