/*
 * Calls dbo.Sp_ZugangFuerRetoure with eight parameters taken from the server and booking
 * parameters. Each returned record becomes one row object holding a single RetourenKey, and the
 * list of rows is folded into a BuchungsergebnisZugangFuerRetoure. The inherited base class drives
 * the call. This class only supplies the procedure name, the parameters and the two conversion
 * steps from record to row and from rows to result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerZugangFuerRetoure :
        SpAusfuehrerMitErgebnis<BuchungsrueckgabewertZugangFuerRetoure, IBuchungsparameterZugangFuerRetoure,
            BuchungsergebnisZugangFuerRetoure>, IAusfuehrerZugangFuerRetoure
    {
        public AusfuehrerZugangFuerRetoure()
        {
        }

        public AusfuehrerZugangFuerRetoure(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerZugangFuerRetoure(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_ZugangFuerRetoure";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
            IBuchungsparameterZugangFuerRetoure buchungsparameter)
        {
            // Mandant and Editor come from the server parameters, the rest from the booking
            // parameters. RetourenKeys is passed as a single string value, not as a list.
            return new IDataParameter[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vdBuchDatum", buchungsparameter.BuchDatum),
                _Abfrage.ErzeugeParameter("@viLieferantenantwort", buchungsparameter.Lieferantenantwort),
                _Abfrage.ErzeugeParameter("@viKeyFiliBestand", buchungsparameter.KeyFiliBestand),
                _Abfrage.ErzeugeParameter("@vbBestandGebucht", buchungsparameter.BestandGebucht),
                _Abfrage.ErzeugeParameter("@vbKundeinformiert", buchungsparameter.Kundeinformiert),
                _Abfrage.ErzeugeParameter("@vcRetourenKeys", buchungsparameter.RetourenKeys)
            };
        }

        protected override BuchungsergebnisZugangFuerRetoure _ErzeugeRueckgabewert(
            IList<BuchungsrueckgabewertZugangFuerRetoure> liste)
        {
            // The error object is always a new FehlerObjekt, and this method sets no error details
            // on it.
            return new BuchungsergebnisZugangFuerRetoure
            {
                Buchungsfehler = new FehlerObjekt(),
                RetoureKeys = _ErzeugeRetoureKeys(liste)
            };
        }

        /// <summary>
        /// A null list yields an empty list rather than null, so RetoureKeys can always be
        /// iterated. Keys keep the row order: rows with keys 5 and 9 give [5, 9].
        /// </summary>
        private List<int> _ErzeugeRetoureKeys(IEnumerable<BuchungsrueckgabewertZugangFuerRetoure> liste)
        {
            if (liste != null)
            {
                return liste.Select(element => element.RetoureKey).ToList();
            }
            return new List<int>();
        }

        protected override BuchungsrueckgabewertZugangFuerRetoure _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The column is read as "RetourenKey" while the property is RetoureKey. The string
            // must match the result set's column name.
            return new BuchungsrueckgabewertZugangFuerRetoure
            {
                RetoureKey = _ErmittleWert<int>(datensatz, "RetourenKey")
            };
        }
    }
}
