/*
 * Declares the decimal formulas behind the evaluation key figures. Each method takes already
 * summed quantities or values and returns one number, so callers aggregate first and call these
 * afterwards.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Berechnet die Kennzahlen der Auswertungen aus summierten Mengen und Werten.
    /// </summary>
    public interface IKennzahlenBerechner
    {
        decimal BerechneAq(int umsatzMenge, int bestandMenge);

        decimal BerechneDeckungsbeitrag(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk);

        decimal BerechneDeckungsbeitragProzent(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk);

        decimal BerechneLagerUmschlagsGeschwindigkeit(decimal umsatz, decimal anfangsbestand, decimal endbestand, int anzahlTage);

        /// <summary>
        /// Takes an already computed turnover speed, so BerechneLagerUmschlagsGeschwindigkeit has
        /// to run first.
        /// </summary>
        decimal BerechneRentabilitaetskennziffer(decimal lagerUmschlagsGeschwindigkeit, decimal umsatzVkIstNetto, decimal umsatzEkNetto);

        decimal BerechneTurnoverrate(decimal ekBestand, decimal ekVerkauf);

        decimal BerechneProfitability(decimal ekBestand, decimal ekVerkauf, decimal vkVerkauf);

        decimal BerechneRohertrag(decimal ek, decimal vkIstNetto);

        /// <summary>
        /// Takes a Rohertrag as input, so it chains after BerechneRohertrag.
        /// </summary>
        decimal BerechneRohertragInProzent(decimal rohertrag, decimal vkIst);

        decimal BerechneRetourenquote(decimal verkaufsMenge, decimal retourenMenge);
    }
}
