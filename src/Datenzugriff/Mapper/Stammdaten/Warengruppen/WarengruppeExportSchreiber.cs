/*
 * Writes the Warengruppe CSV export on top of CsvExportSchreiberBasis, which receives the
 * converter and the line builder and, optionally, the file and directory helpers. This class adds
 * the header line. Its column titles come from the localized resources, in the same 23-column
 * order that WarengruppeExportSatzErsteller uses for the data lines.
 */
using ElvoNex.Resourcen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ElvoNex.Datenzugriff.Mapper.Stammdaten.Warengruppen
{
	public class WarengruppeExportSchreiber : CsvExportSchreiberBasis<Warengruppe, Warengruppe>, IWarengruppeExportSchreiber
	{
		/// <summary>
		/// Default wiring: an identity converter and the standard line builder.
		/// </summary>
		public WarengruppeExportSchreiber() : this(new WarengruppeExportCsvWandler(), new WarengruppeExportSatzErsteller())
		{ }

		public WarengruppeExportSchreiber(ICsvWandler<Warengruppe, Warengruppe> exportWandler, ICsvExportSatzErsteller<Warengruppe> csvExportSatzErsteller)
			: base(exportWandler, csvExportSatzErsteller)
		{ }

		/// <summary>
		/// Lets callers also replace the directory, file, writer and zip helpers.
		/// </summary>
		public WarengruppeExportSchreiber(ICsvWandler<Warengruppe, Warengruppe> exportWandler, ICsvExportSatzErsteller<Warengruppe> csvExportSatzErsteller,
			Implementationen.IVerzeichnisBasisOperationen verzeichnisBasisOperationen, Implementationen.IDateiBasisOperationen dateiBasisOperationen,
			IDateiSchreiber dateiSchreiber, Implementationen.IDateiZipper dateiZipper)
			: base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
		{ }

		/// <summary>
		/// Writes the header to the temporary export file in the platform default encoding.
		/// WarengruppeMapper calls this right after BereiteCsvExportVor and before any data line.
		/// </summary>
		public void SchreibeDateikopf()
		{
			List<string> zeilen = _ErstelleDateikopfFuer();
			_DateiSchreiber.Schreibe(zeilen, _TempExportdatei, System.Text.Encoding.Default);
		}

		private List<string> _ErstelleDateikopfFuer()
		{
			// Three titles combine two resource texts with a space, which keeps the count at 23.
			List<string> spalten = new List<string>
			{
				StaticsResourcen.Resourcen["Warengruppe"],
				StaticsResourcen.Resourcen["KurzBezeichnung"],
				StaticsResourcen.Resourcen["Bezeichnung"],
				StaticsResourcen.Resourcen["GRGA_P1_KEY"],
				StaticsResourcen.Resourcen["Groessengang_Prio1"],
				StaticsResourcen.Resourcen["GRGA_P2_KEY"],
				StaticsResourcen.Resourcen["Groessengang_Prio2"],
				StaticsResourcen.Resourcen["GRGA_P3_KEY"],
				StaticsResourcen.Resourcen["Groessengang_Prio3"],
				StaticsResourcen.Resourcen["Risiko"],
				StaticsResourcen.Resourcen["RisikoBez"],
				StaticsResourcen.Resourcen["MWKZ_KEY"],
				StaticsResourcen.Resourcen["MWKZ_BEZ"],
				StaticsResourcen.Resourcen["MwstSatz"],
				StaticsResourcen.Resourcen["Kalkulation"],
				StaticsResourcen.Resourcen["Praemie"],
				StaticsResourcen.Resourcen["Praemie"] + " " + StaticsResourcen.Resourcen["Bezeichnung"],
				StaticsResourcen.Resourcen["GueltigVon"],
				StaticsResourcen.Resourcen["Gueltig_bis"],
				StaticsResourcen.Resourcen["Etikettentyp"],
				StaticsResourcen.Resourcen["Onlineshop"] + " " + StaticsResourcen.Resourcen["Bezeichnung"],
				StaticsResourcen.Resourcen["Onlineshop"] + " " + StaticsResourcen.Resourcen["Groessengang"],
				StaticsResourcen.Resourcen["Onlineshop"] + " " + StaticsResourcen.Resourcen["Beschreibung"]
			};

			// Each title is quoted and the titles are joined by semicolons, so titles A and B
			// become "A";"B". The result is a list holding a single header line.
			List<string> zeilen = new List<string>
			{
				"\"" + string.Join("\";\"", spalten) + "\""
			};

			return zeilen;
		}
	}
}
