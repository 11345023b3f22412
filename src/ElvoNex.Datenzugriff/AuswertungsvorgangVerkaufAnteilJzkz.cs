#region

using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

#endregion

namespace ElvoNex.Datenzugriff
{
    // ***********************************************************
    public class AuswertungsvorgangVerkaufAnteilJzkz : Auswertungsvorgang
    {
        private const string _SpalteSaisonFilter = "bkor_key_saison_agru";


        public AuswertungsvorgangVerkaufAnteilJzkz(IList<Ergebnisspalte> spaltenliste, string praefix,
            string vorgangsfilter,
            bool vorzeichenUmdrehen, bool spaltenBeruecksichtigen = true) : base(spaltenliste, praefix, vorgangsfilter,
            vorzeichenUmdrehen, spaltenBeruecksichtigen) { }


        /// <summary>
        ///     Da das Datum nie mitgefiltert wird, entferen wir alle Filter der Saison, da sie im StoryBuilder immer in die Case
        ///     Abfrage eingebunden wird.
        /// </summary>
        public override IList<Filterkriterium> PasseFilterkriterienAn(IList<Filterkriterium> filter)
        {
            // This works on a copy, so removing entries while enumerating filter does not throw
            // and the caller's list stays unchanged. A null list makes ToList throw
            // ArgumentNullException.
            var rv = filter.ToList();

            // Ungleich criteria on the saison column are kept; every other operator on that column
            // is dropped.
            foreach (var zuEntfernendesFilter in filter.Where(x => x.Tabellenfeld == _SpalteSaisonFilter && x.Operator != Operator.Ungleich))
            {
                rv.Remove(zuEntfernendesFilter);
            }

            return rv;
        }
    }
}
