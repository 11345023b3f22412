/*
 * Runs a third cancellation variant on top of AusfuehrerTransfereingangStorno. It inherits the
 * flow in which Execute checks the input, fills the temporary table, builds parameters through
 * this override and runs the procedure. Rows that did not book are gathered into a FehlerObjekt.
 * Unlike its sibling variants, it adds the negative-stock flag from the booking parameters to the
 * call.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerEmpfangStornoOhneTransferkonto : AusfuehrerTransfereingangStorno
    {
        public AusfuehrerEmpfangStornoOhneTransferkonto()
            : base(new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        {
        }

        public AusfuehrerEmpfangStornoOhneTransferkonto(IDbZugriff dbZugriff)
            : this(dbZugriff, new ErrorCodeUebersetzer())
        {
        }

        public AusfuehrerEmpfangStornoOhneTransferkonto(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer)
            : base(dbZugriff, errorCodeUebersetzer, new TabellenerstellerTransfereingangStorno())
        {
        }

        /// <summary>
        /// Takes only a query executor and fills in a default error translator and table builder
        /// through the three-argument constructor.
        /// </summary>
        public AusfuehrerEmpfangStornoOhneTransferkonto(IAbfragenAusfuehrer abfrage)
            : this(abfrage, new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        {
        }

        public AusfuehrerEmpfangStornoOhneTransferkonto(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(abfrage, errorCodeUebersetzer, tabellenersteller)
        {  }

        /// <summary>
        /// Names the procedure that replaces the base one for every Execute on this type.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_IPOS_Ohne_Wabe";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterTransfereingangStorno buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                           _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein),
                           _Abfrage.ErzeugeParameter("@vlNegativerBestandErlaubt", buchungsparameter.NegativerBestandErlaubt)
                       };
        }
    }
}
