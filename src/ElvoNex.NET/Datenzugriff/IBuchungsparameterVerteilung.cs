using System;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Has the same header fields as IBuchungsparameterTransferausgang, with no Positionen list and
    /// a bool NegativerBestandErlaubt.
    /// </summary>
    public interface IBuchungsparameterVerteilung : IBuchungsparameter
    {
        /// <summary>
        /// PC-Name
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
        /// 6 neue Labels im Filialensplit ausdrucken
        /// </summary>
        byte Lieferschein { get; set; }
        /// <summary>
        /// Negative Bestände erlaubt.
        /// </summary>
        bool NegativerBestandErlaubt { get; set; }
    }
}
