/*
 * Supplier search over dbo.lief with the main address from dbo.adre. The SQL in
 * _DefiniereGenerierteSqlStatements selects exactly the columns that ErzeugeDatenObjektAus maps
 * into LiefSuche, including lief_mbw.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class LiefSucheMapper : DatenMapper<LiefSuche>, ILiefSucheMapper
	{
		protected override void _DefiniereGenerierteSqlStatements()
		{
			// TOP {0} must be filled with a row count before the text runs. The LEFT JOIN keeps
			// suppliers that lack an address with adre_typ 1 and adre_ansart 1, and their adre
			// fields come back NULL. The conditions leave out keys of 0 or below and rows where
			// lief_deldat is set.
			_SqlSelectSuchergebnis = @"
 SELECT DISTINCT TOP {0} lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_ilnummer, lief_waer, lief_mbw, adre_name1, adre_plz, adre_ort, adre_land
    FROM dbo.lief
    LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief AND adre_typ = 1 AND adre_ansart = 1
    WHERE lief_mandant= @Mandant
    AND lief_key_lief > 0
    AND lief_deldat IS NULL
    AND (CONVERT(VARCHAR, lief_lief) LIKE @SuchText OR lief_kurz LIKE @SuchText)
    ORDER BY lief_lief
";
		}

		public override LiefSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// lief_mbw is the only field read as a nullable type (decimal?). Every other column
			// maps to the property of the same name.
			return new LiefSuche
			{
				lief_mandant = _ErmittleWert<byte>(datensatz, "lief_mandant"),
				lief_key_lief = _ErmittleWert<int>(datensatz, "lief_key_lief"),
				lief_lief = _ErmittleWert<decimal>(datensatz, "lief_lief"),
				lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz"),
				lief_ilnummer = _ErmittleWert<string>(datensatz, "lief_ilnummer"),
				lief_waer = _ErmittleWert<string>(datensatz, "lief_waer"),
				lief_mbw = _ErmittleWert<decimal?>(datensatz, "lief_mbw"),
				adre_name1 = _ErmittleWert<string>(datensatz, "adre_name1"),
				adre_plz = _ErmittleWert<string>(datensatz, "adre_plz"),
				adre_ort = _ErmittleWert<string>(datensatz, "adre_ort"),
				adre_land = _ErmittleWert<string>(datensatz, "adre_land")
			};
		}

		protected override void _PruefeSchluesselFelder(LiefSuche element)
		{
			throw new NotImplementedException();
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(LiefSuche element)
		{
			throw new NotImplementedException();
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(LiefSuche element)
		{
			throw new NotImplementedException();
		}
	}
}
