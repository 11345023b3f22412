/*
 * Passes each Warengruppe through unchanged, since the export row type equals the source type.
 */
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Stammdaten.Warengruppen
{
	public class WarengruppeExportCsvWandler : CsvWandlerBasis<Warengruppe, Warengruppe>
	{
		protected override Warengruppe _Wandle(Warengruppe export)
		{
			return export;
		}
	}
}
