/*
 * Calls a stored procedure with twelve scalar parameters, among them two branch keys, a Sortiment
 * value, a booking date and a Lieferschein value. It uses no temporary table and does not override
 * Execute, so running the call and producing the result are left to
 * SpAusfuehrerMitErgebnisErrorCode.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerDispoVerteilung :
        SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterDispoVerteilung, BuchungsergebnisDispoVerteilung>,
        IAusfuehrerDispoVerteilung
    {
        #region "Konstruktoren"

        public AusfuehrerDispoVerteilung()
            : base()
        {
        }

        public AusfuehrerDispoVerteilung(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        /// <summary>
        /// The overloads with an IErrorCodeUebersetzer pass it to the base class; the others call
        /// the base overloads without one.
        /// </summary>
        public AusfuehrerDispoVerteilung(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer)
            : base(dbZugriff, uebersetzer)
        {
        }

        public AusfuehrerDispoVerteilung(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        public AusfuehrerDispoVerteilung(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer)
            : base(abfrage, uebersetzer)
        {
        }

        #endregion

        #region "Geschützte Methoden"

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.BST_Sort_Dispo_Verteilung";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterDispoVerteilung buchungsparameter)
        {
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@viKeyFiliVon", buchungsparameter.VonKeyFiliale),
                _Abfrage.ErzeugeParameter("@viKeyFiliAn", buchungsparameter.AnKeyFiliale),
                _Abfrage.ErzeugeParameter("@vcSortiment", buchungsparameter.Sortiment),
                _Abfrage.ErzeugeParameter("@vdBuchdatum", buchungsparameter.Buchungsdatum),
                _Abfrage.ErzeugeParameter("@Best_Nr", null),
                _Abfrage.ErzeugeParameter("@Lfd_Nr", null),
                _Abfrage.ErzeugeParameter("@riErrorCode", null),
                _Abfrage.ErzeugeParameter("@llLieferschein", buchungsparameter.Lieferschein)
            };
        }

        #endregion
    }
}
