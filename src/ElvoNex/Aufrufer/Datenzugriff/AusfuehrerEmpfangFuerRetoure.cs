/*
 * Runs a different stored procedure for the transfer-in cancellation flow while reusing everything
 * else from AusfuehrerTransfereingangStorno. The inherited Execute still fills the temporary
 * table, builds the parameters through this class's override, runs the call and collects failed
 * rows. Only the procedure name and the parameter list change, and the list drops the
 * cancel-as-return flag that the base sends.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerEmpfangFuerRetoure : AusfuehrerTransfereingangStorno
    {
        public AusfuehrerEmpfangFuerRetoure()
            : base(new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        { }

        /// <summary>
        /// Keeps the base's default table builder but takes the database access and error
        /// translator from the caller.
        /// </summary>
        public AusfuehrerEmpfangFuerRetoure(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer)
            : base(dbZugriff, errorCodeUebersetzer, new TabellenerstellerTransfereingangStorno())
        { }

        public AusfuehrerEmpfangFuerRetoure(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(abfrage, errorCodeUebersetzer, tabellenersteller)
        {  }

        public AusfuehrerEmpfangFuerRetoure(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(dbZugriff, errorCodeUebersetzer, tabellenersteller)
        {  }

        /// <summary>
        /// Replaces the base procedure name, so every inherited Execute on this type calls this
        /// procedure instead.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_TransferAbgangFuerRetouren";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterTransfereingangStorno buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                           _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein)
                       };
        }
    }
}
