/*
 * Describes one position as a bag of fifteen read-write values (ints, decimals and two nullable
 * ints); unlike the neighbouring parameter interfaces it inherits from nothing.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterWareneingangPosition
    {
        int KeyFili { get; set; }
        int PosRef { get; set; }
        decimal Menge { get; set; }
        int BestNr { get; set; }
        int LfdNr { get; set; }
        int? KeyFiliBst { get; set; }
        decimal EkNetto { get; set; }
        decimal EkBrutto { get; set; }
        decimal VkAkt { get; set; }
        decimal VkSoll { get; set; }
        decimal EkKosten { get; set; }
        int KeyDadk { get; set; }
        int KeyDadp { get; set; }
        int? KeyVert { get; set; }
        int KeyAkez { get; set; }
    }
}
