/*
 * Supplies the SpAusfuehrer base with the procedure name dbo.Update_bkor_Auswertungsdaten and five
 * parameters; each constructor forwards its argument to the base.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class AusfuehrerUpdateBkorAuswertungsdaten : SpAusfuehrer<IBuchungsparameterUpdateBkorAuswertungsdaten, BuchungsergebnisUpdateBkorAuswertungsdaten>
	{
		public AusfuehrerUpdateBkorAuswertungsdaten(){}

		public AusfuehrerUpdateBkorAuswertungsdaten(IDbZugriff dbZugriff) : base(dbZugriff) {}
		
		public AusfuehrerUpdateBkorAuswertungsdaten(IAbfragenAusfuehrer abfrage) : base(abfrage) {}

		protected override void _SetzeSpAufruf()
		{
			_SpAufruf = "dbo.Update_bkor_Auswertungsdaten";
		}

		protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterUpdateBkorAuswertungsdaten buchungsparameter)
		{
			return new IDataParameter[] {
				_Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
				_Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
				_Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
				_Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
				_Abfrage.ErzeugeParameter("@vdAbDatum", buchungsparameter.AbDatum)
			};
		}
	}
}
