/*
 * Turns one Warengruppe into a semicolon-separated CSV line of 23 fields, in the same order as the
 * header that WarengruppeExportSchreiber writes. The constructor builds the format string and the
 * number format once. Each call to ErstelleZeileAus then fills the placeholders through the
 * inherited formatting helpers.
 */
using System.Globalization;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Stammdaten.Warengruppen
{
    public class WarengruppeExportSatzErsteller : CsvExportSatzErstellerBasis<Warengruppe>
    {
	    private const string _Datumsformat = "dd.MM.yyyy";
	    private const string _DatumUndUhrzeitsformat = "dd.MM.yyyy HH:mm:ss";
		private readonly string _CsvFormat;

		public WarengruppeExportSatzErsteller()
        {
            // Sets the inherited _NumberFormat to use a comma as decimal separator and a dot as
            // group separator.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = "."
            };

            _CsvFormat = "";

            // Builds "{0};{1};…;{22};" and then trims the trailing semicolon; with three fields
            // the result would be "{0};{1};{2}". The count must equal the number of values passed
            // in ErstelleZeileAus.
            for (int i = 0; i < 23; i++)
            {
                _CsvFormat += "{" + i + "};";
            }
            _CsvFormat = _CsvFormat.Trim(';');
		}

        public override string ErstelleZeileAus(Warengruppe exportCsv)
        {
            // A null element is replaced by an empty Warengruppe, so its default values are
            // formatted instead.
            if (exportCsv == null)
            {
                exportCsv = new Warengruppe();
            }
	        // The argument order decides the column order. The bonus validity dates use the
	        // day-only format dd.MM.yyyy.
	        return string.Format(_CsvFormat,
						_FormatiereString(exportCsv.Wgru),
						_FormatiereString(exportCsv.WgruKurzBezeichnung),
						_FormatiereString(exportCsv.WgruBezeichnung),
						_FormatiereString(exportCsv.GroessengangPrio1),
						_FormatiereString(exportCsv.GroessengangPrio1Bezeichnung),
						_FormatiereString(exportCsv.GroessengangPrio2),
						_FormatiereString(exportCsv.GroessengangPrio2Bezeichnung),
						_FormatiereString(exportCsv.GroessengangPrio3),
						_FormatiereString(exportCsv.GroessengangPrio3Bezeichnung), 
						_FormatiereString(exportCsv.RisikoKey), 
						_FormatiereString(exportCsv.RisikoBezeichnung),
						_FormatiereIntAsString(exportCsv.MwKz),
						_FormatiereString(exportCsv.MwKzBezeichnung),
						_FormatiereDecimalAsString(exportCsv.MwSt),
						_FormatiereDecimalAsString(exportCsv.Kalkulation), 
						_FormatiereString(exportCsv.PraemieKey),
						_FormatiereString(exportCsv.PraemieBezeichnung),
						_FormatiereDateTimeAsString(exportCsv.PraemieVon, _Datumsformat), _FormatiereDateTimeAsString(exportCsv.PraemieBis, _Datumsformat), 
						_FormatiereString(exportCsv.Etikettentyp), 
						_FormatiereString(exportCsv.OnlineshopBezeichnung), 
						_FormatiereByteAsString(exportCsv.OnlineShopGroessengang),
						_FormatiereString(exportCsv.OnlineShopBeschreibung)
						);
        }
    }
}
