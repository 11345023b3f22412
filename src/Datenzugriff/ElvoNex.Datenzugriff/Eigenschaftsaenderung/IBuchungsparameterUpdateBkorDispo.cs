/*
 * Has the same members as the stock-update parameters, except that the last switch asks for the
 * dispo figures to be updated.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public interface IBuchungsparameterUpdateBkorDispo : IBuchungsparameter
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        bool Etiketten { get; set; }
        bool Karteikarte { get; set; }
        bool DispoAktualisieren { get; set; }
    }
}
