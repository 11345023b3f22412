namespace ElvoNex_GlobaleDefinitionen_Basis_Backend.BasisEnums
{
}
