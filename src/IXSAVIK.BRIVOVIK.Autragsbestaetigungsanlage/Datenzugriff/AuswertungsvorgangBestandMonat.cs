/*
 * Evaluation process for monthly stock that keeps all SQL building of its base and only changes
 * which grouping levels are hidden from display.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AuswertungsvorgangBestandMonat : Auswertungsvorgang
    {
        public AuswertungsvorgangBestandMonat (IList<Ergebnisspalte> spaltenliste,
            string praefix, string vorgangsfilter,
            bool vorzeichenUmdrehen,
            bool spaltenBeruecksichtigen = true)
            : base(spaltenliste, praefix, vorgangsfilter, vorzeichenUmdrehen , spaltenBeruecksichtigen)
        {

        }

        /// <summary>
        /// Drops the two monthly-stock levels, type and stock kind, in place of the base's week and
        /// season levels; returns a new list.
        /// </summary>
        public override IList<Auswertungsgruppierungsebene> EntferneGruppierungNichtFuerAnzeige(
            IList<Auswertungsgruppierungsebene> gruppierungsebenen)
        {
            return gruppierungsebenen.Where(ge =>
                                            ge.EbenenTyp != GruppierungsebeneTyp.BestandMonatEbene1_Typ &&
                                            ge.EbenenTyp != GruppierungsebeneTyp.BestandMonatEbene2_Bestandsart).ToList();
        }
    }
}
