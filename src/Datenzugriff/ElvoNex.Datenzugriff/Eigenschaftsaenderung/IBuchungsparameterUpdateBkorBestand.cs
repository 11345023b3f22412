/*
 * Adds KeyAgru and KeyAaus keys to the booking parameters, plus flags for labels, the index card
 * and updating stock.
 */
namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public interface IBuchungsparameterUpdateBkorBestand : IBuchungsparameter
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        bool Etiketten { get; set; }
        bool Karteikarte { get; set; }
        bool BestandAktualisieren { get; set; }
    }
}
