/*
 * Supplies the SpAusfuehrer base with the procedure name dbo.SWR_Preislagen_Aktualisieren and its
 * four parameters; the constructors only forward an IDbZugriff or an IAbfragenAusfuehrer to the
 * base.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class AusfuehrerSwrPreislagenAktualisieren : SpAusfuehrer<IBuchungsparameterSwrPreislagenAktualisieren, BuchungsergebnisSwrPreislagenAktualisieren>
	{
		public AusfuehrerSwrPreislagenAktualisieren(){}

		public AusfuehrerSwrPreislagenAktualisieren(IDbZugriff dbZugriff) : base(dbZugriff) {}
		
		public AusfuehrerSwrPreislagenAktualisieren(IAbfragenAusfuehrer abfrage) : base(abfrage) {}

		protected override void _SetzeSpAufruf()
		{
			_SpAufruf = "dbo.SWR_Preislagen_Aktualisieren";
		}

		/// <summary>
		/// Mandant and Editor come from the server parameters, and KeyAgru and KeyAaus come from
		/// the booking parameters, so callers only set the two keys.
		/// </summary>
		protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterSwrPreislagenAktualisieren buchungsparameter)
		{
			return new System.Data.IDataParameter[] {
				_Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
				_Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
				_Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
				_Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor)
			};
		}
	}
}
