namespace Resourcen
{
}
