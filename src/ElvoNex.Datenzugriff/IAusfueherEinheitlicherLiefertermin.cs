/*
 * Binds ISpAusfuehrer to the EinheitlicherLiefertermin parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfueherEinheitlicherLiefertermin : ISpAusfuehrer<IBuchungsparameterEinheitlicherLiefertermin, BuchungsergebnisEinheitlicherLiefertermin>
    {
    }
}
