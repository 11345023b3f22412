namespace ElvoNex.Resourcen.Texte
{
}
