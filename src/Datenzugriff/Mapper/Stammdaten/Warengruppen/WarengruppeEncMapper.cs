/*
 * Variant of WarengruppeMapper that swaps in an encryption-aware list processing and passes
 * statements from _PasseStatementAn through EncryptionMapperHelper after the base adaptation.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class WarengruppeEncMapper : WarengruppeMapper
	{
		public override void InitialisiereMapper(IDbZugriff dbZugriff)
		{
			// The factory is assigned before base.InitialisiereMapper runs, so it is already in
			// place during base initialisation.
			_ErzeugeListenVerarbeitung = () => _BefuelleEncListenVerarbeitung();

			base.InitialisiereMapper(dbZugriff);
		}

		private IDatenMapperListenVerarbeitung<Warengruppe> _BefuelleEncListenVerarbeitung()
		{
			return new DatenEncMapperListenVerarbeitung<Warengruppe>
			{
				Abfrage = Abfragen,
				HoleAlleFuerFilter = _HoleAlleFuerFilter,
				SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen,
				SqlKeyClose = EncryptionMapperHelper.SqlKeyClose
			};
		}

		protected override string _PasseStatementAn(string statement)
		{
			// The base adaptation runs first, and the encryption helper then changes its result.
			return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
		}
	}
}
