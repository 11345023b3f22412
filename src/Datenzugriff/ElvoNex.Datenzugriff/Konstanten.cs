/*
 * Data-layer enums: two reduction calculation bases that compare VkIst with either VkAkt or
 * VkSoll, and the column-list types used for value reports.
 */
namespace ElvoNex.Datenzugriff
{
    public enum ReduzierungsBerechnung
    {
        VkIstZuVkAkt,
        VkIstZuVkSoll
    }

    public enum SpaltenlistenTyp
    {
        Bestandswerte,
        Verkaufswerte,
        VerkaufswerteAnteilJzkz,
        Komplett,
        InventoryInvestmentVkVorZeitraum,
        InventoryInvestmentVkImZeitraum,
        InventoryInvestmentWeVorZeitraum,
        InventoryInvestmentWeImZeitraum,
        OnlineRetourenquote,
        AnzahlArtikel,
        BestandswerteMonat
    }
}
