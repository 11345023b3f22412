/*
 * Runs another stored procedure variant of the transfer-in cancellation, reusing the inherited
 * Execute, temporary-table preparation, row mapping and error collection of
 * AusfuehrerTransfereingangStorno. Only the procedure name and the parameter list are overridden.
 * The list leaves out the cancel-as-return flag that the base sends.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerEmpfangStornoMitTransferkonto : AusfuehrerTransfereingangStorno
    {
        public AusfuehrerEmpfangStornoMitTransferkonto()
            :base(new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor, so a caller that passes only database access
        /// gets a default error translator and a default table builder.
        /// </summary>
        public AusfuehrerEmpfangStornoMitTransferkonto(IDbZugriff dbZugriff)
            : this(dbZugriff, new ErrorCodeUebersetzer())
        {
        }

        public AusfuehrerEmpfangStornoMitTransferkonto(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer)
            : base(dbZugriff, errorCodeUebersetzer, new TabellenerstellerTransfereingangStorno())
        {
        }

        public AusfuehrerEmpfangStornoMitTransferkonto(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(abfrage, errorCodeUebersetzer, tabellenersteller)
        {  }

        /// <summary>
        /// Overrides the base procedure name, so the inherited call runs this procedure.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_Transfer_Storno_IPOS";
        }

        /// <summary>
        /// Passes client, editor, temporary table name and delivery note, but not StornoalsRetouren
        /// as the base does.
        /// </summary>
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
