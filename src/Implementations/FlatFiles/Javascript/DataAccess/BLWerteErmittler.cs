/*
 * Computes key figures from Auswertungsdaten aggregates that a caller assigns to the public
 * properties, and formats numbers and article numbers for output. A caller sets properties such as
 * Umsatz and Bestand, calls Initialisiere to supply server parameters and evaluation options, then
 * either asks Ermittle for a figure by key or calls a Berechne method directly. Many parameterless
 * methods return 0 when an aggregate they need is null. The arithmetic is delegated to
 * IKennzahlenBerechner, or to an IKalkulationsBerechner that is built lazily from the server
 * parameters, and most results are rounded to two decimals here.
 */
using System;
using ElvoNex.Implementationen;
using GlobaleDefinitionen;
using static GlobaleDefinitionen.Auswertung;
using GlobaleDefinitionen.Backend.DatenakzesserThemen;
using GlobaleDefinitionen.Backend.Enums;
using GlobaleDefinitionen.Backend.Interfaces;
using GlobaleDefinitionen.Backend.Models.Definitionen;
using GlobaleDefinitionen.Enums;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Datenzugriff
{
    public class BLWerteErmittler : IBLWerteErmittler
    {
        #region Membervariablen

        /// <summary>
        /// Only used as an argument when the calculator factory is built in
        /// _ErzeugeKalkulationsBerechner.
        /// </summary>
        private readonly IOptiService _OptiService;
        /// <summary>
        /// Performs the arithmetic for AQ, DB, Rohertrag, turnover rate, profitability, LUG, RKZ
        /// and return rates; this class only chooses the inputs and rounds the outputs.
        /// </summary>
        private readonly IKennzahlenBerechner _KennzahlenBerechner;

        private IKalkulationsBerechnerFabrik _KalkulationsBerechnerFabrik;
        /// <summary>
        /// Stays null until a Kalkulation, Abschlag or VkIst average is first requested, then is
        /// reused for the lifetime of this instance.
        /// </summary>
        private IKalkulationsBerechner _KalkulationsBerechner;

        /// <summary>
        /// Set by Initialisiere and read when the calculator is created, so Initialisiere has to
        /// run before the first Kalkulation or VkIst-average calculation.
        /// </summary>
        private ServerParameter _ServerParameter;
        /// <summary>
        /// Also set by Initialisiere; article format, net/gross choices and the evaluation period
        /// are read from it without a null check, so calls that use the options need Initialisiere
        /// first.
        /// </summary>
        private IAuswertungsOptionen _AuswertungsOptionen;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Liefert bzw. setzt das Bestand-Objekt.
        /// </summary>
        public Auswertungsdaten Bestand { get; set; }

        /// <summary>
        /// Stock at the start of the evaluation period; only BerechneLug, and through it
        /// BerechneRkz, read it.
        /// </summary>
        public Auswertungsdaten BestandZeitraumAnfang { get; set; }

        /// <summary>
        /// Liefert bzw. setzt das Umsatz-Objekt.
        /// </summary>
        public Auswertungsdaten Umsatz { get; set; }

        public Auswertungsdaten Wareneingang { get; set; }

        public Auswertungsdaten OffeneDispo { get; set; }

        public Auswertungsdaten Transfer { get; set; }

        public Auswertungsdaten Auswahl { get; set; }

        public Auswertungsdaten OnlineRetoure { get; set; }

        /// <summary>
        /// Read without a null check by BerechneTor and BerechneProf, so it must be set, or passed
        /// to their overloads, before those run or before Ermittle is asked for TOR or PROF.
        /// </summary>
        public InventoryInvestment InventoryInvestment { get; set; }

        #endregion
        
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BLWerteErmittler() : this(new OptiImplementation(), new KennzahlenBerechner())
        {
        }

        /// <summary>
        /// Internal, assignable delegate that builds the calculator factory; it is invoked only
        /// while _KalkulationsBerechner is still null, so replacing it after the first calculation
        /// does not affect the existing calculator.
        /// </summary>
        internal Func<ServerParameter, IOptiService, KalkulationsBerechnerFabrik> _ErzeugeKalkulationsBerechnerFabrik =
            (serverParameter, service) => new KalkulationsBerechnerFabrik(serverParameter, service);

        public BLWerteErmittler(IOptiService optiService, IKennzahlenBerechner kennzahlenBerechner)
        {
            _OptiService = optiService;
            _KennzahlenBerechner = kennzahlenBerechner;
        }

        /// <summary>
        /// The assignment happens only while at least one of the two fields is still null. Once
        /// both are non-null, later calls return without changing anything, so a reused instance
        /// keeps its first parameters. A first call with a null argument leaves the next call free
        /// to overwrite both fields.
        /// </summary>
        public void Initialisiere(ServerParameter parameter, IAuswertungsOptionen auswertungsOptionen)
        {
            if (_ServerParameter != null && _AuswertungsOptionen != null)
            {
                return;
            }

            _ServerParameter = parameter;
            _AuswertungsOptionen = auswertungsOptionen;
        }

        public string Formatiere(string artikelnummer)
        {
            // Applies the article format from the evaluation options, which requires Initialisiere
            // to have run.
            return artikelnummer.FormatiereAus(_AuswertungsOptionen.Artikelformat);
        }

        public string Formatiere(decimal wert)
        {
            // "n2" follows the current culture with group separators and two decimals, e.g. 1234.5
            // becomes "1,234.50" under an English culture and "1.234,50" under German.
            return wert.ToString("n2");
        }

        public string Formatiere(byte wert)
        {
            // "n0" adds group separators and no decimals, e.g. 12000 becomes "12,000" under an
            // English culture.
            return wert.ToString("n0");
        }

        public string Formatiere(int wert)
        {
            return wert.ToString("n0");
        }

        #region Ermittlung verschiedener Werte

        /// <summary>
        /// Ermittelt den angeforderten Wert.
        /// </summary>
        /// <param name="wert">Der Ermittlungstyp.</param>
        /// <returns>Der ermittelte Wert.</returns>
        public decimal Ermittle(string wert)
        {
            // Keys are matched exactly and case-sensitively, mixing upper-case and camel-case
            // spellings; any unknown key returns 0 instead of raising an error, so a misspelt key
            // reports zero.
            switch (wert)
            {
                case "AQ":
                    return BerechneAq();
                case "DB":
                    return BerechneDb();
                case "ROH":
                    return _BerechneRohertrag();
                case "ROH%":
                    return _BerechneRohertragProzent();
                case "KALKIST":
                    return _BerechneIstKalkulation();
                case "ISTABSCHLAG":
                    return _BerechneIstAbschlag();
                case "TOR":
                    return BerechneTor();
                case "PROF":
                    return BerechneProf();
                case "UMSATZMENGE":
                    return _BerechneUmsatzMenge();
                case "UMSATZWERT":
                    return _BerechneUmsatzWert();
                case "REDUMENGE":
                    return _BerechneReduMenge();
                case "REDUWERT":
                    return _BerechneReduWert();
                case "BESTANDMENGE":
                    // Stock and open-order quantities are read directly, with a null aggregate
                    // mapped to 0.
                    return Bestand?.Menge ?? 0;
                case "DISPOMENGE":
                    return OffeneDispo?.Menge ?? 0;
                case "VkIstDurchschnittNetto":
                    return _BerechneVkIstDurchschnitt(true);
                case "VkIstDurchschnittBrutto":
                    return _BerechneVkIstDurchschnitt(false);
                case "WARENEINGANGMENGE":
                    return _BerechneWareneingangMenge();
                case "ONLINEUMSATZMENGE":
                    // The two online keys read OnlineRetoure with no null fallback, so it has to
                    // be assigned before they are requested.
                    return OnlineRetoure.OnlineVerkauf;
                case "ONLINERETOURENMENGE":
                    return OnlineRetoure.OnlineRetoure;
                default:
                    return 0;
            }
        }

        private decimal _BerechneWareneingangMenge()
        {
            if (Wareneingang == null)
            {
                return 0;
            }

            return Wareneingang.Menge;
        }

        /// <summary>
        /// The flag true selects Umsatz.VkIstNetto and false selects Umsatz.VkIstBrutto. That value
        /// goes to the calculator together with Umsatz.Menge, and the result is rounded to two
        /// decimals.
        /// </summary>
        private decimal _BerechneVkIstDurchschnitt(bool wirdVkIstNettoVerwendet)
        {
            if (Umsatz == null)
            {
                return 0;
            }

            _ErzeugeKalkulationsBerechner();

            var vkIst = wirdVkIstNettoVerwendet ? Umsatz.VkIstNetto : Umsatz.VkIstBrutto;
            return _RundeAufZweiStellen(_KalkulationsBerechner.BerechneVkIstDurchschnitt(vkIst, Umsatz.Menge));
        }

        private decimal _BerechneUmsatzWert()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            // Always the gross actual revenue, regardless of the net/gross options, rounded to two
            // places.
            return _RundeAufZweiStellen(Umsatz.VkIstBrutto);
        }

        private int _BerechneUmsatzMenge()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            return Umsatz.Menge;
        }

        private int _BerechneReduMenge()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            return Umsatz.ReduMenge;
        }

        private decimal _BerechneReduWert()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            return Umsatz.ReduWert;
        }

        /// <summary>
        /// Uses Umsatz.EkNetto, Umsatz.VkIstNetto and Bestand.EkNetto; returns 0 unless both Umsatz
        /// and Bestand are set.
        /// </summary>
        public decimal BerechneDb()
        {
            if (Umsatz == null || Bestand == null)
            {
                return 0;
            }

            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneDeckungsbeitrag(Umsatz.EkNetto,
                Umsatz.VkIstNetto, Bestand.EkNetto));
        }

        public decimal BerechneDb(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk)
        {
            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneDeckungsbeitrag(umsatzEk,
                umsatzVkIstNetto, bestandEk));
        }

        public decimal BerechneAq(int umsatzMenge, int bestandMenge)
        {
            return _BerechneAq(umsatzMenge, bestandMenge);
        }

        private decimal _BerechneAq(int umsatzMenge, int bestandMenge)
        {
            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneAq(umsatzMenge, bestandMenge));
        }

        /// <summary>
        /// Passes the sold and stock quantities to the key-figure calculator; returns 0 if either
        /// aggregate is missing.
        /// </summary>
        public decimal BerechneAq()
        {
            if (Umsatz == null || Bestand == null)
            {
                return 0;
            }

            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneAq(Umsatz.Menge,
                Bestand.Menge));
        }

        /// <summary>
        /// Needs all three aggregates plus the evaluation period from the options; returns 0 if any
        /// of the aggregates is null.
        /// </summary>
        public decimal BerechneLug()
        {
            if (Umsatz == null || Bestand == null || BestandZeitraumAnfang == null)
            {
                return 0;
            }

            return BerechneLagerUmschlagGeschwindichkeit(Umsatz.EkNetto, BestandZeitraumAnfang.EkNetto,
                Bestand.EkNetto, _AuswertungsOptionen.Zeitraum);
        }

        public decimal BerechneLagerUmschlagGeschwindichkeit(decimal umsatz, decimal anfangsbestandZumAuswertungsbeginn,
            decimal endbestandZumAuswertungsende, IZeitraum auswertungszeitraum)
        {
            // The day count includes both ends of the period; a null period gives 0 days, and that
            // 0 is still passed to the calculator.
            var anzahlTage = _BerechneAnzahlDerTageDerAuswertungszeitraum(auswertungszeitraum);

            var lagerUmschlagsgeschwindigkeit = _RundeAufZweiStellen(
                _KennzahlenBerechner.BerechneLagerUmschlagsGeschwindigkeit(umsatz, anfangsbestandZumAuswertungsbeginn,
                    endbestandZumAuswertungsende, anzahlTage));

            return lagerUmschlagsgeschwindigkeit;


        }

        /// <summary>
        /// Counts calendar days with both ends included: Von on 1 January and Bis on 31 January
        /// give 30 + 1 = 31. The cast truncates fractional days, so a Bis of 31 January 12:00 gives
        /// 30.5, then 30, then 31.
        /// </summary>
        private int _BerechneAnzahlDerTageDerAuswertungszeitraum(IZeitraum auswertungszeitraum)
        {
            if (auswertungszeitraum != null)
            {
                return (int) ((auswertungszeitraum.Bis - auswertungszeitraum.Von).TotalDays) + 1;
            }

            return 0;
        }

        public decimal BerechneRkz()
        {
            // BerechneLug yields 0 when Bestand or the start stock is missing, and that 0 is still
            // used whenever Umsatz is set; only a missing Umsatz makes the whole result 0.
            var lagerUmschlagGeschwindichkeit = BerechneLug();

            if (Umsatz != null)
            {
                return BerechneRentabilitaetskennziffer(lagerUmschlagGeschwindichkeit, Umsatz.VkIstNetto, Umsatz.EkNetto);
            }

            return 0;
        }

        public decimal BerechneRentabilitaetskennziffer(decimal lagerUmschlagGeschwindichkeit, decimal umsatzVkIstNetto, decimal umsatzEkNetto)
        {
            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneRentabilitaetskennziffer(lagerUmschlagGeschwindichkeit,
                        umsatzVkIstNetto, umsatzEkNetto));
        }

        public decimal BerechneTor(InventoryInvestment inventoryInvestment)
        {
            // Stores the argument in the property before calculating, so it stays in place for
            // later calls such as Ermittle("TOR") or BerechneProf().
            InventoryInvestment = inventoryInvestment;
            return BerechneTor();
        }

        public decimal BerechneTor()
        {
            return _RundeAufZweiStellen(
                _KennzahlenBerechner.BerechneTurnoverrate(InventoryInvestment.EkBestand, InventoryInvestment.EkVerkauf));

        }

        public decimal BerechneProf(InventoryInvestment inventoryInvestment)
        {
            InventoryInvestment = inventoryInvestment;
            return BerechneProf();
        }

        public decimal BerechneProf()
        {
            return _RundeAufZweiStellen(
                _KennzahlenBerechner.BerechneProfitability(InventoryInvestment.EkBestand, InventoryInvestment.EkVerkauf,
                    InventoryInvestment.VkVerkauf));
        }

        public decimal BerechneRetoure()
        {
            return 6;
        }

        private decimal _BerechneIstKalkulation()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            // The calculator is created here because this path may be the first one that needs it.
            // The VK basis used depends on WirdDerVkNettoBenutzt.
            _ErzeugeKalkulationsBerechner();

            var vkIst = _ErmittleVkIstFuerDieBerechnungDerKalkulation();
            var kalkulation = _KalkulationsBerechner.BerechneKalkulation(Umsatz.EkNetto, Umsatz.EkBrutto, vkIst);
            return _RundeAufZweiStellen(kalkulation);
        }

        private decimal _ErmittleVkIstFuerDieBerechnungDerKalkulation()
        {
            if (_AuswertungsOptionen.WirdDerVkNettoBenutzt == false)
            {
                return Umsatz.VkIstBrutto;
            }

            return Umsatz.VkIstNetto;
        }

        public decimal BerechneIstAbschlag(decimal ekNetto, decimal ekBrutto, decimal vkIst)
        {
            // BerechneKalkulation creates the calculator, which is why _KalkulationsBerechner can
            // be used on the next line. The Abschlag is derived from the already rounded
            // Kalkulation and then rounded again.
            var ist = BerechneKalkulation(ekNetto, ekBrutto, vkIst);
            var abschlag = _KalkulationsBerechner.BerechneAbschlagInProzentAusKalkulation(ist);
            return _RundeAufZweiStellen(abschlag);
        }

        private decimal _BerechneIstAbschlag()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            // The Umsatz check above ensures that _BerechneIstKalkulation has created the
            // calculator before the next line uses it.
            var ist = _BerechneIstKalkulation();
            var abschlag = _KalkulationsBerechner.BerechneAbschlagInProzentAusKalkulation(ist);
            return _RundeAufZweiStellen(abschlag);
        }

        public decimal BerechneKalkulation(decimal ek, decimal vk)
        {
            _ErzeugeKalkulationsBerechner();
            return _RundeAufZweiStellen(_KalkulationsBerechner.BerechneKalkulation(ek, vk));
        }

        public decimal BerechneKalkulation(decimal ekNetto, decimal ekBrutto, decimal vk)
        {
            _ErzeugeKalkulationsBerechner();
            return _RundeAufZweiStellen(_KalkulationsBerechner.BerechneKalkulation(ekNetto, ekBrutto, vk));
        }

        public decimal BerechneRohertrag(decimal ekWert, decimal vkIstNetto)
        {
            return _RundeAufZweiStellen(
                _KennzahlenBerechner.BerechneRohertrag(ekWert, vkIstNetto));
        }

        public decimal BerechneRohertragProzent(decimal ekWert, decimal vkIstNetto, decimal vkIstWert)
        {
            var rohertrag = BerechneRohertrag(ekWert, vkIstNetto);

            return _RundeAufZweiStellen(
                _KennzahlenBerechner.BerechneRohertragInProzent(rohertrag, vkIstWert));
        }

        private decimal _BerechneRohertrag()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            // The EK side follows WirdDerEkNettoBenutzt, while the VK side is always VkIstNetto.
            // Unlike the public BerechneRohertrag, this result is returned unrounded.
            var ekWert = _AuswertungsOptionen.WirdDerEkNettoBenutzt ? Umsatz.EkNetto : Umsatz.EkBrutto;

            return _KennzahlenBerechner.BerechneRohertrag(ekWert, Umsatz.VkIstNetto);
        }

        private decimal _BerechneRohertragProzent()
        {
            if (Umsatz == null)
            {
                return 0;
            }

            // Both the Rohertrag and the final percentage stay unrounded on this path.
            var rohertrag = _BerechneRohertrag();
            var vkIstWert = _ErmittleVkIstFuerDieBerechnungDesRohertragsInProzent();

            return _KennzahlenBerechner.BerechneRohertragInProzent(rohertrag, vkIstWert);
        }

        /// <summary>
        /// VkIstBrutto is chosen only when WirdRohertragProzentVonVkNettoBerechnet and
        /// WirdDerVkNettoBenutzt are both false; every other combination gives VkIstNetto.
        /// </summary>
        private decimal _ErmittleVkIstFuerDieBerechnungDesRohertragsInProzent()
        {
            if(_AuswertungsOptionen.WirdRohertragProzentVonVkNettoBerechnet == false)
            {
                if(_AuswertungsOptionen.WirdDerVkNettoBenutzt == false)
                    return Umsatz.VkIstBrutto;

                return Umsatz.VkIstNetto;
            }

            return Umsatz.VkIstNetto;
        }

        /// <summary>
        /// Builds the factory and the calculator once; later calls return at once and reuse the
        /// same calculator.
        /// </summary>
        private void _ErzeugeKalkulationsBerechner()
        {
            if (_KalkulationsBerechner != null)
            {
                return;
            }

            _KalkulationsBerechnerFabrik = _ErzeugeKalkulationsBerechnerFabrik(_ServerParameter, _OptiService);
            _KalkulationsBerechner = _KalkulationsBerechnerFabrik.ErzeugeKalkulationsBerechner();
        }

        public string LiefereErstenEchtenWertFuer(string wert1, string wert2, string wert3)
        {
            // Returns the first argument that is not null, empty or whitespace, but the third is
            // returned as it is, even when blank: (" ", null, "X") gives "X", and ("", "", null)
            // gives null.
            return !string.IsNullOrWhiteSpace(wert1) ? wert1 : !string.IsNullOrWhiteSpace(wert2) ? wert2 : wert3;
        }

        public decimal RundeAufZweiStellen(decimal wert)
        {
            return _RundeAufZweiStellen(wert);
        }

        private decimal _RundeAufZweiStellen(decimal wert)
        {
            // Math.Round on decimal rounds midpoints to the even digit by default: 2.345 becomes
            // 2.34 and 2.355 becomes 2.36.
            return Math.Round(wert, 2);
        }

        private void _ErstelleNeuAuswertungdatenFuer(AuswertungsvorgangTyp vorgang)
        {
            if (vorgang == AuswertungsvorgangTyp.Umsatz && Umsatz == null)
            {
                Umsatz = _ErstelleNeueAuswertungdaten();
            }
            else if (vorgang == AuswertungsvorgangTyp.Bestand && Bestand == null)
            {
                Bestand = _ErstelleNeueAuswertungdaten();
            }
        }

        private Auswertungsdaten _ErstelleNeueAuswertungdaten()
        {
            return new Auswertungsdaten();
        }

        /// <summary>
        /// Ermittelt die DB-Prozent von angegebenen Werten.
        /// </summary>
        public decimal BerechneDbInProzent(decimal umsatzEk, decimal umsatzVkIstNetto, decimal bestandEk)
        {
            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneDeckungsbeitragProzent(umsatzEk,
                umsatzVkIstNetto, bestandEk));
        }

        public decimal BerechneRetourenquote(decimal verkaufsMenge, decimal retourenMenge)
        {
            // Rounds the return rate computed from sold and returned quantities to two places.
            return _RundeAufZweiStellen(_KennzahlenBerechner.BerechneRetourenquote(verkaufsMenge, retourenMenge));
        }

        public decimal BerechneOnlineRetourenquote()
        {
            // Feeds the online sales and online return figures into the return rate; OnlineRetoure
            // has to be set first.
            return BerechneRetourenquote(OnlineRetoure.OnlineVerkauf, OnlineRetoure.OnlineRetoure);
        }

        #endregion
    }
}
