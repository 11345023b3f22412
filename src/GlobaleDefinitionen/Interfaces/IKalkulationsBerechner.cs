namespace GlobaleDefinitionen.Interfaces
{
    /// <summary>
    /// Rechnet zwischen Einkaufs- und Verkaufswerten: Kalkulationsfaktor, Abschlag und Durchschnittspreis.
    /// </summary>
    public interface IKalkulationsBerechner
    {
        decimal BerechneVkIstDurchschnitt(decimal vkIst, int menge);

        decimal BerechneKalkulation(decimal ek, decimal vk);

        decimal BerechneKalkulation(decimal ekNetto, decimal ekBrutto, decimal vk);

        decimal BerechneAbschlagInProzentAusKalkulation(decimal kalkulation);
    }
}
