using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// NegativerBestandErlaubt is a byte here, whereas the other transfer parameter sets use bool,
    /// so it carries a number rather than true or false.
    /// </summary>
    public interface IBuchungsparameterTransfereingangStorno : IBuchungsparameter
    {
        /// <summary>
        /// PC-Name.
        /// </summary>
        string PcName { get; set; }
        /// <summary>
        /// Lieferscheinnummer.
        /// 0 Kein Schein.
        /// 1 Schein.
        /// 2 Kein Schein, aber wegnehmen.
        /// 3 Sammelschein.
        /// 4 Anzahl bei Etikettierung weglassen.
        /// 5 Anzahl bei Etikettierung = AWAL! (bis Version 5.xx)
        /// 5 neue Labels in komplettem Block ausdrucken
        /// 6 neue Labels im Filialensplit ausdrucken.
        /// </summary>
        byte Lieferschein { get; set; }
        /// <summary>
        /// Storno als Retouren ziehen (Zählung 4).
        /// 0 normaler Storno.
        /// 1 Storno als positive Goodwill-Buchung.
        /// 2 Storno als negative Goodwill-Buchung.
        /// 3 Storno als Nachbelastung (wird Gutschrift von Zahlung 2).
        /// 4 Storno normal mit MwSt von Zahlung 1.
        /// 4 Storno normal mit der bei jedem Einkauf einzeln ausgewiesenen MwSt.
        /// </summary>
        byte StornoalsRetouren { get; set; }
        /// <summary>
        /// Negative Bestände erlaubt.
        /// </summary>
        byte NegativerBestandErlaubt { get; set; }

        IList<BuchungTransfereingangPosition> Positionen { get; set; }

        /// <summary>
        /// A plain bool, so it reads as false when not set.
        /// </summary>
        bool IstEmpfangStornoOhneTransferkonto { get; set; }
    }
}
