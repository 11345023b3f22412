namespace ElvoNex.Backend
{
}
