using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Berechnet die Kennzahlen der Auswertungen in ihrer üblichen Form des Handels.
    /// Ist ein Nenner 0, ist die Kennzahl 0.
    /// </summary>
    public class KennzahlenBerechner : IKennzahlenBerechner
    {
        private const decimal _TageProJahr = 365m;

        /// <summary>
        /// Abverkaufsquote in Prozent: verkaufte Menge im Verhältnis zu verkaufter Menge und Bestand.
        /// </summary>
        public decimal BerechneAq(int umsatzMenge, int bestandMenge)
        {
            return _Teile(umsatzMenge * 100m, umsatzMenge + bestandMenge);
        }

        /// <summary>
        /// Deckungsbeitrag: Verkaufswert netto abzüglich des Einkaufswerts der verkauften Ware und des Bestands.
        /// </summary>
        public decimal BerechneDeckungsbeitrag(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk)
        {
            return umsatzVkIstNetto - umsatzEk - bestandEk;
        }

        /// <summary>
        /// Deckungsbeitrag in Prozent des Verkaufswerts netto.
        /// </summary>
        public decimal BerechneDeckungsbeitragProzent(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk)
        {
            return _Teile(BerechneDeckungsbeitrag(umsatzEk, umsatzVkIstNetto, bestandEk) * 100m, umsatzVkIstNetto);
        }

        /// <summary>
        /// Lagerumschlag auf ein Jahr gerechnet: Umsatz zum durchschnittlichen Bestand (Anfang und Ende), hochgerechnet von der Anzahl der Tage auf 365.
        /// </summary>
        public decimal BerechneLagerUmschlagsGeschwindigkeit(decimal umsatz, decimal anfangsbestand, decimal endbestand, int anzahlTage)
        {
            decimal durchschnittsbestand = (anfangsbestand + endbestand) / 2m;
            if (anzahlTage <= 0)
            {
                return 0;
            }
            return _Teile(umsatz * _TageProJahr, durchschnittsbestand * anzahlTage);
        }

        /// <summary>
        /// Rentabilitätskennziffer: Handelsspanne in Prozent mal Lagerumschlag.
        /// </summary>
        public decimal BerechneRentabilitaetskennziffer(decimal lagerUmschlagsGeschwindigkeit, decimal umsatzVkIstNetto, decimal umsatzEkNetto)
        {
            decimal handelsspanne = _Teile((umsatzVkIstNetto - umsatzEkNetto) * 100m, umsatzVkIstNetto);
            return handelsspanne * lagerUmschlagsGeschwindigkeit;
        }

        /// <summary>
        /// Turnover rate: Einkaufswert der verkauften Ware zum im Bestand gebundenen Einkaufswert.
        /// </summary>
        public decimal BerechneTurnoverrate(decimal ekBestand, decimal ekVerkauf)
        {
            return _Teile(ekVerkauf, ekBestand);
        }

        /// <summary>
        /// Profitability: Rohertrag der verkauften Ware zum im Bestand gebundenen Einkaufswert.
        /// </summary>
        public decimal BerechneProfitability(decimal ekBestand, decimal ekVerkauf, decimal vkVerkauf)
        {
            return _Teile(vkVerkauf - ekVerkauf, ekBestand);
        }

        /// <summary>
        /// Rohertrag: Verkaufswert netto abzüglich Einkaufswert.
        /// </summary>
        public decimal BerechneRohertrag(decimal ek, decimal vkIstNetto)
        {
            return vkIstNetto - ek;
        }

        /// <summary>
        /// Rohertrag in Prozent des Verkaufswerts.
        /// </summary>
        public decimal BerechneRohertragInProzent(decimal rohertrag, decimal vkIst)
        {
            return _Teile(rohertrag * 100m, vkIst);
        }

        /// <summary>
        /// Retourenquote in Prozent: zurückgegebene zu verkaufter Menge.
        /// </summary>
        public decimal BerechneRetourenquote(decimal verkaufsMenge, decimal retourenMenge)
        {
            return _Teile(retourenMenge * 100m, verkaufsMenge);
        }

        private static decimal _Teile(decimal zaehler, decimal nenner)
        {
            return nenner == 0 ? 0 : zaehler / nenner;
        }
    }
}
