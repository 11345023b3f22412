/*
 * Declares a calculator contract. An implementation is set up through Initialisiere with server
 * parameters and evaluation options. It holds one Auswertungsdaten set per topic plus an
 * InventoryInvestment, turns values into display strings and derives decimal figures. Several
 * figures come in pairs: one overload takes explicit arguments, and a parameterless one can only
 * draw on state held by the implementation.
 */
using ElvoNex.Datenzugriff.Auswertungsthemen.Umsatz;
using GlobaleDefinitionen;
using System;
using System.Data.SqlClient;
using static GlobaleDefinitionen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    public interface IBLWerteErmittler
    {
        Auswertungsdaten Bestand { get; set; }
        Auswertungsdaten Umsatz { get; set; }
        Auswertungsdaten Wareneingang { get; set; }
        Auswertungsdaten OffeneDispo { get; set; }
        Auswertungsdaten Transfer { get; set; }
        Auswertungsdaten Auswahl { get; set; }
        Auswertung.InventoryInvestment InventoryInvestment { get; set; }

        void Initialisiere(ServerParameter parameter, IAuswertungsOptionen auswertungsOptionen);
        /// <summary>
        /// Overload resolution picks by the argument's static type. A short, for example, goes to
        /// the Int32 version, because int is a better conversion target than decimal and short does
        /// not convert implicitly to byte.
        /// </summary>
        String Formatiere(String artikelnummer);
        String Formatiere(decimal wert);
        String Formatiere(Byte wert);
        String Formatiere(Int32 wert);

        Decimal Ermittle(String wert);

        String LiefereErstenEchtenWertFuer(String wert1, String wert2, String wert3);

        Decimal BerechneKalkulation(Decimal ek, Decimal vk);
        Decimal BerechneKalkulation(Decimal ekNetto, Decimal ekBrutto, Decimal vk);
        Decimal BerechneIstAbschlag(Decimal ekNetto, Decimal ekBrutto, Decimal vkIst);

        Decimal BerechneRohertrag(Decimal ekNetto, Decimal vkIstNetto);
        Decimal BerechneRohertragProzent(Decimal ekNetto, Decimal vkIstNetto, Decimal vkIstBrutto);

        Decimal BerechneAq(int umsatzMenge, int bestandMenge);
        Decimal BerechneAq();

        Decimal BerechneDb();
        Decimal BerechneDb(Decimal umsatzEkNetto, Decimal umsatzVkIstNetto, Decimal bestandEkNetto);
        Decimal BerechneDbInProzent(Decimal umsatzEk, Decimal umsatzVk, Decimal bestandEk);

        /// <summary>
        /// The argument has the same type as the InventoryInvestment property, so a caller may pass
        /// that property or any other instance.
        /// </summary>
        Decimal BerechneTor(Auswertung.InventoryInvestment inventoryInvestment);
        Decimal BerechneTor();
        Decimal BerechneProf(Auswertung.InventoryInvestment inventoryInvestment);
        Decimal BerechneProf();

        Decimal BerechneRetoure();
        Decimal BerechneRetourenquote(Decimal verkaufsMenge, Decimal retourenMenge);
        Decimal BerechneOnlineRetourenquote();

        Decimal RundeAufZweiStellen(Decimal wert);
        Decimal BerechneLug();
        Decimal BerechneLagerUmschlagGeschwindichkeit(Decimal umsatz, Decimal anfangsbestandZumAuswertungsbeginn, Decimal endbestandZumAuswertungsende, IZeitraum auswertungszeitraum);
        /// <summary>
        /// Its first argument is named like the result of BerechneLagerUmschlagGeschwindichkeit, so
        /// that value is computed first and passed in here.
        /// </summary>
        Decimal BerechneRentabilitaetskennziffer(Decimal lagerUmschlagGeschwindichkeit, Decimal umsatzVkIstNetto, Decimal umsatzEkNetto);

        decimal BerechneRkz();
    }
}
