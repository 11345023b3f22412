/*
 * Lists aeik entries together with their mebe link for one bero key, and stores new links, for the
 * DatenMapper base class. Reading bypasses the base select statements: HoleAlle and HoleDistinct
 * both go through HoleAlleFuerFilter. That method extracts the mebe_key_bero filter value and runs
 * the private outer-join query. Writing supports insert and a delete of all rows of a mandant. A
 * single delete gets no parameters, and validation only assigns a new FehlerObjekt.
 */
using System.Collections.Generic;
using System.Linq;
using Extensions = GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
	public class MebeMapper : DatenMapper<GlobaleDefinitionen.Mebe> , IMebeMapper
	{
		/// <summary>
		/// Holds the outer-join query that _DefiniereGenerierteSqlStatements sets and
		/// HoleAlleFuerFilter runs.
		/// </summary>
		private string _SqlSelectAeik;

		#region Factory-Methoden

		/// <summary>
		/// Performs no key checks, so elements with any key values pass.
		/// </summary>
		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Mebe element)
		{
		}

		public override GlobaleDefinitionen.Mebe ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz)
		{
			// mebe_key_aeik is taken from aeik_key_aeik, so it is filled from the aeik side even
			// when the outer join found no mebe row. In that case the mebe_ columns are NULL.
			var element = new GlobaleDefinitionen.Mebe
            {
				AeikBezeichnung = _ErmittleWert<string>(datensatz, "aeik_bezeichnung"),
                mebe_key_aeik = _ErmittleWert<int>(datensatz, "aeik_key_aeik"),
                mebe_key_bero = _ErmittleWert<int>(datensatz, "mebe_key_bero"),
                mebe_mandant = _ErmittleWert<byte>(datensatz, "mebe_mandant"),
                mebe_editor = _ErmittleWert<short>(datensatz, "mebe_editor"),
                mebe_editdat = _ErmittleWert<System.DateTime>(datensatz, "mebe_editdat")
            };

			return element;
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			#region SqlSelectAeik

			// Every aeik row is returned, because the mandant and bero conditions sit in the join
			// and not in a WHERE clause. With @MebeKeyBero NULL the comparison is never true under
			// standard NULL comparison, so all mebe columns come back NULL.
			_SqlSelectAeik = @"SELECT *
                               FROM  dbo.aeik
                               LEFT OUTER JOIN dbo.mebe ON mebe_mandant = @Mandant AND mebe_key_aeik = aeik_key_aeik AND mebe_key_bero = @MebeKeyBero";
			#endregion

			#region SqlInsert

			_SqlInsert = @"INSERT INTO dbo.mebe
                           (mebe_key_aeik, mebe_key_bero, mebe_mandant, mebe_editor, mebe_editdat)
                           VALUES
                           (@MebeKeyAeik, @MebeKeyBero, @MebeMandant, @MebeEditor, @MebeEditdat)";

			#endregion

			#region SqlDeleteFuerFilter

			_SqlDeleteFuerFilter = "DELETE FROM dbo.mebe WHERE mebe_mandant = @Mandant";
			#endregion
		}

		public override System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.Mebe> HoleAlle(
			GlobaleDefinitionen.ServerParameter parameter)
		{
			// An empty filter list leaves the bero key null.
			return HoleAlleFuerFilter(parameter, new List<GlobaleDefinitionen.Filterkriterium>());
		}

		public System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.Mebe> HoleDistinct(GlobaleDefinitionen.ServerParameter parameter, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien)
		{
			return HoleAlleFuerFilter(parameter, filterkriterien);
		}

		public override System.Collections.ObjectModel.ObservableCollection<GlobaleDefinitionen.Mebe> HoleAlleFuerFilter(GlobaleDefinitionen.ServerParameter serverParameter, IList<GlobaleDefinitionen.Filterkriterium> filterkriterien)
		{
			int? Key_Bero = null;

			// Only the first criterion for mebe_key_bero is used, and all other criteria are
			// ignored. Its Wert is parsed via ToString, so a Wert of 42 becomes 42, while
			// non-numeric text makes int.Parse throw.
			if (Extensions.EnumerableExtensions.HatElemente(filterkriterien))
				if (filterkriterien.Any(x => x.Tabellenfeld == "mebe_key_bero"))
					Key_Bero = int.Parse(filterkriterien.First(x => x.Tabellenfeld == "mebe_key_bero").Wert.ToString());

			var parameterListe = new[]
			{
				Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
				Abfragen.ErzeugeParameter("@MebeKeyBero", Key_Bero)
			};
			return _FuehreSqlStatementAus(
				serverParameter,
				parameterListe,
				_SqlSelectAeik);
		}



		#endregion
		#region ParameterErstellen

		protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Mebe element)
		{
			// Returns no parameters, because this class defines no single-row delete statement.
			return new System.Data.IDataParameter[0];
		}

		protected override System.Data.IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Mebe element)
		{
			return new[]
			{
				Abfragen.ErzeugeParameter("@MebeKeyAeik", element.mebe_key_aeik),
				Abfragen.ErzeugeParameter("@MebeKeyBero", element.mebe_key_bero),
				Abfragen.ErzeugeParameter("@MebeMandant", element.mebe_mandant),
				Abfragen.ErzeugeParameter("@MebeEditor", element.mebe_editor),
				Abfragen.ErzeugeParameter("@MebeEditdat", element.mebe_editdat)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Mebe element)
		{
			AktuelleFehlermeldungen = new GlobaleDefinitionen.FehlerObjekt();
		}
		#endregion
	}

}
