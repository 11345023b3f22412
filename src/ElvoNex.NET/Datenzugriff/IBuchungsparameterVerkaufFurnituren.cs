/*
 * Describes inputs for a Furnituren sale booking: branch, person and customer keys, till and
 * receipt position, prices and quantity. KeyAgru, Menge, VkAkt, VkIst and AgruPrwert are nullable,
 * so callers may leave them unset. The other value-typed keys default to zero when not assigned.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterVerkaufFurnituren : IBuchungsparameter
    {
        int? KeyAgru { get; set; }
        int KeyFili { get; set; }
        int? Menge { get; set; }
        decimal? VkAkt { get; set; }
        decimal? VkIst { get; set; }
        string Wetter { get; set; }
        DateTime? BuchDatum { get; set; }
        int KeyPers { get; set; }
        int KeyKund { get; set; }
        string Referenz { get; set; }
        string RedGru { get; set; }
        byte Kasse { get; set; }
        int KeyKast { get; set; }
        int BonNr { get; set; }
        int BonPos { get; set; }
        decimal? AgruPrwert { get; set; }
        string AgruPrae { get; set; }
        bool AgruPrStatus { get; set; }
    }
}
