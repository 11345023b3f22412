/*
 * Reads the Warengruppe rows of one mandant, enriched with joined descriptions, and streams them
 * into a CSV export file. ErmittelUndSchreibeDaten prepares the file and the header, then sets a
 * flag so that ErzeugeDatenObjektAus writes each row as it is built. It then runs the filtered
 * select and finally calls SchreibeVorhandeneRestzeilen. Saving, deleting, the key check and the
 * top-limited filter query throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff.Mapper.Stammdaten.Warengruppen;
using ElvoNex.Tools.Dateioperationen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class WarengruppeMapper : DatenMapper<Warengruppe>, IWarengruppeMapper
	{
		/// <summary>
		/// True only while ErmittelUndSchreibeDaten runs its select. When it is false, reading a
		/// record builds the object without writing it.
		/// </summary>
		private bool _SchreibeExportdateiDirekt = false;
		private readonly IWarengruppeExportSchreiber _WarengruppeExportSchreiber;

		/// <summary>
		/// Uses the standard export writer by default; the second constructor accepts any
		/// IWarengruppeExportSchreiber.
		/// </summary>
		public WarengruppeMapper() : this(new WarengruppeExportSchreiber())
		{ }

		public WarengruppeMapper(IWarengruppeExportSchreiber warengruppeExportSchreiber)
		{
			_WarengruppeExportSchreiber = warengruppeExportSchreiber;
		}

		protected override void _PruefeSchluesselFelder(Warengruppe element)
		{
			throw new System.NotSupportedException();
		}

		public override Warengruppe ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// The column names must match the aliases in _SqlSelectAlle, such as grga_bez2 and
			// grga_bez3 for the second and third size runs.
			Warengruppe warengruppe = new Warengruppe
			{
				Wgru = _ErmittleWert<string>(datensatz, "wgru_warengrp"),
				WgruKurzBezeichnung = _ErmittleWert<string>(datensatz, "wgru_kurz"),
				WgruBezeichnung = _ErmittleWert<string>(datensatz, "wgru_bez"),
				GroessengangPrio1 = _ErmittleWert<string>(datensatz, "wgru_gg"),
				GroessengangPrio1Bezeichnung = _ErmittleWert<string>(datensatz, "grga_bez"),
				GroessengangPrio2 = _ErmittleWert<string>(datensatz, "wgru_gg2"),
				GroessengangPrio2Bezeichnung = _ErmittleWert<string>(datensatz, "grga_bez2"),
				GroessengangPrio3 = _ErmittleWert<string>(datensatz, "wgru_gg3"),
				GroessengangPrio3Bezeichnung = _ErmittleWert<string>(datensatz, "grga_bez3"),
				RisikoKey = _ErmittleWert<string>(datensatz, "wgru_risiko"),
				RisikoBezeichnung = _ErmittleWert<string>(datensatz, "risi_bez"),
				MwKz = _ErmittleWert<short?>(datensatz, "wgru_key_mwkz"),
				MwKzBezeichnung = _ErmittleWert<string>(datensatz, "mwkz_bez"),
				MwSt = _ErmittleWert<decimal?>(datensatz, "mwst_proz"), 
				Kalkulation = _ErmittleWert<decimal?>(datensatz, "wgru_aufs"),
				PraemieKey = _ErmittleWert<string>(datensatz, "wgru_praemie"),
				PraemieBezeichnung = _ErmittleWert<string>(datensatz, "prae_bez"),
				PraemieVon = _ErmittleWert<DateTime?>(datensatz, "prae_ab"),
				PraemieBis = _ErmittleWert<DateTime?>(datensatz, "prae_bis"),
				Etikettentyp = _ErmittleWert<string>(datensatz, "wgru_ettyp"),
				OnlineshopBezeichnung = _ErmittleWert<string>(datensatz, "wgru_WEB_Bez"),
				OnlineShopGroessengang = _ErmittleWert<byte>(datensatz, "wgru_WEB_GG"),
				OnlineShopBeschreibung = _ErmittleWert<string>(datensatz, "wgru_WEB_Memo")
		};

			// Each row reaches the file while the query is still being read, one line per record.
			if (_SchreibeExportdateiDirekt)
			{
				_WarengruppeExportSchreiber.SchreibeCsvZeile(warengruppe);
			}
			return warengruppe;
		}


		protected override void _DefiniereGenerierteSqlStatements()
		{
			// The LEFT JOINs keep a product group even when its size run, risk, VAT key or bonus
			// is missing; the matching description columns are then NULL. The mwst subquery picks
			// the rate with the latest mwst_ab that is not after GETDATE(). Example: with two
			// start dates in the past and one in the future, the newer of the two past dates wins.
			_SqlSelectAlle = @"SELECT w.wgru_warengrp, w.wgru_kurz, w.wgru_kurz_Kasse, w.wgru_bez, w.wgru_gg, g1.grga_bez,
        w.wgru_gg2, g2.grga_bez AS grga_bez2, w.wgru_gg3, g3.grga_bez AS grga_bez3, w.wgru_risiko,
        r.risi_bez, w.wgru_key_mwkz, mk.mwkz_bez, mwst_proz, w.wgru_aufs, w.wgru_praemie,
        p.prae_bez, p.prae_ab, p.prae_bis, w.wgru_ettyp, w.wgru_WEB_Bez, w.wgru_WEB_GG, w.wgru_WEB_Memo
FROM wgru w 
	    LEFT JOIN dbo.grga g1 ON g1.grga_mandant =w.wgru_mandant AND w.wgru_gg = g1.grga_gg 
		LEFT join dbo.grga g2 ON g2.grga_mandant =w.wgru_mandant AND w.wgru_gg2 = g2.grga_gg
		LEFT JOIN dbo.grga g3 ON g3.grga_mandant =w.wgru_mandant AND w.wgru_gg3 = g3.grga_gg
		LEFT JOIN dbo.risi r ON r.risi_mandant =w.wgru_mandant AND w.wgru_risiko = r.risi_risiko
		LEFT JOIN dbo.mwkz mk ON mk.mwkz_mandant = w.wgru_mandant AND w.wgru_key_mwkz = mk.mwkz_key_mwkz
		LEFT JOIN dbo.mwst WITH (NOLOCK)
ON mwst_mandant = wgru_mandant
		AND mwst_key_mwkz = wgru_key_mwkz
		AND mwst_ab = (SELECT MAX(mwst_ab) FROM dbo.mwst WITH (NOLOCK)
WHERE mwst_mandant  = w.wgru_mandant
        AND mwst_key_mwkz = wgru_key_mwkz
        AND mwst_ab      <= GETDATE())
		LEFT JOIN prae p on w.wgru_praemie = p.prae_praemie
WHERE w.wgru_mandant = @Mandant";
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Warengruppe element)
		{
			throw new System.NotSupportedException();
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Warengruppe element)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// The order of calls matters here. The file is prepared before the header is written, and
		/// the flag is set only around the select, so other reads never write to the file.
		/// </summary>
		public FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei)
		{
			_WarengruppeExportSchreiber.BereiteCsvExportVor(datei);
			_WarengruppeExportSchreiber.SchreibeDateikopf();

			_SchreibeExportdateiDirekt = true;
			// The returned objects are discarded, because ErzeugeDatenObjektAus has already
			// written their rows.
			_HoleAlleFuerFilter(serverParameter, filter, _SqlSelectAlle);
			_SchreibeExportdateiDirekt = false;
			
			_WarengruppeExportSchreiber.SchreibeVorhandeneRestzeilen();

			return AktuelleFehlermeldungen;
		}

		public ObservableCollection<Warengruppe> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filter, int selectTop)
		{
			throw new System.NotSupportedException();
		}
	}
}
