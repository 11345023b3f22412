/*
 * Maps rows of dbo.mand to Mand objects for one client number. It supplies the SQL text, parameter
 * lists, key check, row reader and validation that the generic DatenMapper base works with, plus
 * one extra statement that rewrites only the short name. Placeholders filled from a Mand element
 * are named @MandMandant, while those filled from ServerParameter are named @Mandant, so each
 * statement must be paired with the matching parameter list.
 */
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	public class MandMapper : DatenMapper<GlobaleDefinitionen.Mand>, IMandMapper, IDatenMapper<GlobaleDefinitionen.Mand>
	{
		/// <summary>
		/// Extra UPDATE that changes only mand_kurz; it is set in
		/// _DefiniereZusaetzlicheSqlStatements and bound by _ErstelleDatenParameter.
		/// </summary>
		private string _SqlUpdateMandanten;

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste = "SELECT mand_mandant FROM dbo.mand WHERE mand_mandant = @Mandant";
			_SqlUpdateMandanten = "UPDATE dbo.mand SET mand_kurz = @MandKurz where mand_mandant = @Mandant";
		}

		/// <summary>
		/// Any exception is swallowed and appended to the current error messages with the prefix
		/// "Unbekannter Fehler:", so callers must inspect those messages to detect a failure.
		/// </summary>
		public void SpeichereMandantenbezeichnung(GlobaleDefinitionen.ServerParameter parameter, string kurzbezeichnung)
		{
			try
			{
				_SpeichereMandantenbezeichnung(parameter, kurzbezeichnung);
			}
			catch (Exception ex)
			{
				_ErweitereAktuelleFehlermeldungenUm("Unbekannter Fehler:\r\n" + ex.Message);
			}
		}

		private void _SpeichereMandantenbezeichnung(GlobaleDefinitionen.ServerParameter parameter, string kurzbezeichnung)
		{
			IDataParameter[] parameterList = _ErstelleDatenParameter(parameter, kurzbezeichnung);
			Abfragen.FuehreStatementAus(parameter, _SqlUpdateMandanten, parameterList, CommandType.Text);
		}

		private IDataParameter[] _ErstelleDatenParameter(GlobaleDefinitionen.ServerParameter parameter, string kurzbezeichnung)
		{
			// Parameter names must match the placeholders in _SqlUpdateMandanten, and the client
			// number comes from the server parameter rather than from a Mand object.
			return new IDataParameter[2]
			{
				Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
				Abfragen.ErzeugeParameter("@MandKurz", kurzbezeichnung)
			};
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// Despite its name, the select-all statement returns only rows whose mand_mandant
			// equals @Mandant.
			_SqlSelectAlle = "SELECT * FROM dbo.mand WHERE mand_mandant = @Mandant";
			_SqlSelectEinen = "SELECT * FROM dbo.mand WHERE mand_mandant = @MandMandant";
			_SqlDelete = "DELETE FROM dbo.mand WHERE mand_mandant = @MandMandant";
			_SqlUpdate = " UPDATE dbo.mand    SET mand_kurz = @MandKurz,        mand_gebe = @MandGebe WHERE mand_mandant = @MandMandant";
			_SqlInsert = "INSERT dbo.mand (mand_mandant, mand_kurz, mand_gebe) VALUES (@MandMandant, @MandKurz, @MandGebe)";
			_SqlDeleteFuerFilter = "DELETE FROM dbo.mand WHERE mand_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Mand element)
		{
			// mand_mandant is read as a byte, so a valid key lies between 1 and 255, and zero is
			// rejected.
			if (element.mand_mandant <= 0)
			{
				throw new ArgumentException();
			}
		}

		public override GlobaleDefinitionen.Mand ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			return new GlobaleDefinitionen.Mand
			{
				mand_mandant = _ErmittleWert<byte>(datensatz, "mand_mandant"),
				mand_kurz = _ErmittleWert<string>(datensatz, "mand_kurz"),
				mand_gebe = _ErmittleWert<byte>(datensatz, "mand_gebe"),
				Status = GlobaleDefinitionen.ElementStatus.Gespeichert
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Mand element)
		{
			return new IDataParameter[3]
			{
				Abfragen.ErzeugeParameter("@MandMandant", element.mand_mandant),
				Abfragen.ErzeugeParameter("@MandKurz", element.mand_kurz),
				Abfragen.ErzeugeParameter("@MandGebe", element.mand_gebe)
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Mand element)
		{
			return new IDataParameter[1]
			{
				Abfragen.ErzeugeParameter("@MandMandant", element.mand_mandant)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Mand element)
		{
			base.AktuelleFehlermeldungen = new GlobaleDefinitionen.MandPruefung().Pruefe(element);
		}
	}
}
