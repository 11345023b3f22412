using GlobaleDefinitionen;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterFilialverschiebung : IBuchungsparameter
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
        /// <summary>Negative Bestaende erlaubt.</summary>
        bool NegativerBestandErlaubt { get; set; }

        /// <summary>
        /// Everything article-specific sits in the positions. The header holds only PcName,
        /// Lieferschein and the negative-stock switch.
        /// </summary>
        IList<BuchungFilialverschiebungPosition> Positionen { get; set; }
    }
}
