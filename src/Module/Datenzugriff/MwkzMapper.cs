/*
 * Maps dbo.mwkz rows, identified by client number plus mwkz_key_mwkz, to Mwkz objects for the
 * generic DatenMapper base, supplying its SQL text, parameter lists, key check, row reader and
 * validation.
 */
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
	public class MwkzMapper : DatenMapper<GlobaleDefinitionen.Mwkz>, IMwkzMapper, IDatenMapper<GlobaleDefinitionen.Mwkz>
	{
		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			// The short list returns the key and description of every entry for the client in
			// @Mandant.
			_SqlSelectKurzliste = "SELECT mwkz_mandant, mwkz_key_mwkz, mwkz_bez FROM dbo.mwkz WHERE mwkz_mandant = @Mandant";
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			_SqlSelectAlle = "SELECT * FROM dbo.mwkz WHERE mwkz_mandant = @Mandant";
			// The single-row statements need both parts of the composite key, while select-all and
			// the filter delete use only the client number.
			_SqlSelectEinen = "SELECT * FROM dbo.mwkz WHERE mwkz_mandant = @MwkzMandant   AND mwkz_key_mwkz = @MwkzKeyMwkz";
			_SqlDelete = "DELETE FROM dbo.mwkz WHERE mwkz_mandant = @MwkzMandant   AND mwkz_key_mwkz = @MwkzKeyMwkz";
			// The UPDATE leaves both key columns untouched and uses them only in its WHERE clause.
			_SqlUpdate = " UPDATE dbo.mwkz    SET mwkz_bez = @MwkzBez,        mwkz_mwstkz = @MwkzMwstkz,        mwkz_mwst_typ = @MwkzMwstTyp,        mwkz_auswaehlbar = @MwkzAuswaehlbar WHERE mwkz_mandant = @MwkzMandant   AND mwkz_key_mwkz = @MwkzKeyMwkz";
			_SqlInsert = "INSERT dbo.mwkz (mwkz_mandant, mwkz_key_mwkz, mwkz_bez, mwkz_mwstkz,   mwkz_mwst_typ, mwkz_auswaehlbar) VALUES (@MwkzMandant, @MwkzKeyMwkz, @MwkzBez, @MwkzMwstkz,   @MwkzMwstTyp, @MwkzAuswaehlbar)";
			_SqlDeleteFuerFilter = "DELETE FROM dbo.mwkz WHERE mwkz_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Mwkz element)
		{
			// Both key parts must be positive: mwkz_mandant is a byte (1 to 255) and mwkz_key_mwkz
			// is a short (1 to 32767), so a 0 in either part raises ArgumentException.
			if (element.mwkz_mandant <= 0 || element.mwkz_key_mwkz <= 0)
			{
				throw new ArgumentException();
			}
		}

		public override GlobaleDefinitionen.Mwkz ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			return new GlobaleDefinitionen.Mwkz
			{
				mwkz_mandant = _ErmittleWert<byte>(datensatz, "mwkz_mandant"),
				mwkz_key_mwkz = _ErmittleWert<short>(datensatz, "mwkz_key_mwkz"),
				mwkz_bez = _ErmittleWert<string>(datensatz, "mwkz_bez"),
				mwkz_mwstkz = _ErmittleWert<short>(datensatz, "mwkz_mwstkz"),
				mwkz_mwst_typ = _ErmittleWert<short>(datensatz, "mwkz_mwst_typ"),
				mwkz_auswaehlbar = _ErmittleWert<bool>(datensatz, "mwkz_auswaehlbar"),
				Status = GlobaleDefinitionen.ElementStatus.Gespeichert
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Mwkz element)
		{
			// These six named parameters serve both _SqlInsert and _SqlUpdate, whose placeholders
			// must keep these names.
			return new IDataParameter[6]
			{
				Abfragen.ErzeugeParameter("@MwkzMandant", element.mwkz_mandant),
				Abfragen.ErzeugeParameter("@MwkzKeyMwkz", element.mwkz_key_mwkz),
				Abfragen.ErzeugeParameter("@MwkzBez", element.mwkz_bez),
				Abfragen.ErzeugeParameter("@MwkzMwstkz", element.mwkz_mwstkz),
				Abfragen.ErzeugeParameter("@MwkzMwstTyp", element.mwkz_mwst_typ),
				Abfragen.ErzeugeParameter("@MwkzAuswaehlbar", element.mwkz_auswaehlbar)
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Mwkz element)
		{
			// Both key parts are supplied, matching the placeholders of _SqlDelete.
			return new IDataParameter[2]
			{
				Abfragen.ErzeugeParameter("@MwkzMandant", element.mwkz_mandant),
				Abfragen.ErzeugeParameter("@MwkzKeyMwkz", element.mwkz_key_mwkz)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Mwkz element)
		{
			// MwkzPruefung results are assigned to the current error messages, replacing any
			// earlier ones.
			base.AktuelleFehlermeldungen = new GlobaleDefinitionen.MwkzPruefung().Pruefe(element);
		}
	}
}
