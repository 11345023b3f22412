namespace ElvoNex.Basis.Backend
{
}
