/*
 * Runs the stored procedure dbo.SWR_ErzeugeFedas_GG through the SpAusfuehrer base. _SetzeSpAufruf
 * names the procedure, and _ErzeugeParameter builds its five parameters from the server parameter
 * and the booking parameter. The three constructors only pass either nothing, a database access or
 * a query object on to the base.
 */
namespace ElvoNex.Datenzugriff
{
    using System.Data;
    using GlobaleDefinitionen;
    using GlobaleDefinitionen.Abbildungen;

    /// <summary>
    /// Datenbankzugriff: dbo.SWR_ErzeugeFedas_GG
    /// </summary>
    public class AusfuehrerSwrErzeugeFedasGg : SpAusfuehrer<IBuchungsparameterSwrErzeugeFedasGg, BuchungsergebnisSwrErzeugeFedasGg>, IAusfuehrerSwrErzeugeFedasGg
    {
        #region Konstruktoren

        public AusfuehrerSwrErzeugeFedasGg()
        {
        }

        public AusfuehrerSwrErzeugeFedasGg(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        public AusfuehrerSwrErzeugeFedasGg(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        #endregion Konstruktoren

        #region Methoden

        protected override void _SetzeSpAufruf()
        {
            // The schema-qualified procedure name is stored in _SpAufruf.
            _SpAufruf = "dbo.SWR_ErzeugeFedas_GG";
        }

        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterSwrErzeugeFedasGg buchungsparameter)
        {
            var parameterliste = new IDataParameter[5];

            // Mandant and editor come from the server parameter; the Mandant and Editor properties
            // of the booking parameter are not read here, only FedasGg, FedasRefGg and Herkunft
            // are.
            parameterliste[0] = _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant);
            parameterliste[1] = _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor);
            parameterliste[2] = _Abfrage.ErzeugeParameter("@vcFedasGG", buchungsparameter.FedasGg);
            parameterliste[3] = _Abfrage.ErzeugeParameter("@vcFedasRefGG", buchungsparameter.FedasRefGg);
            parameterliste[4] = _Abfrage.ErzeugeParameter("@viHerkunft", buchungsparameter.Herkunft);

            return parameterliste;
        }

        #endregion Methoden
    }
}
