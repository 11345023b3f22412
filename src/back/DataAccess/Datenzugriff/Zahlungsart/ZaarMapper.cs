/*
 * Maps payment types in dbo.Zaar, keyed by client and payment-type number, to Zaar objects and
 * back. The base DatenMapper uses the statement strings set in the two define methods together
 * with the parameter-list, key-check and validation overrides. LadeZahlungsart adds a lookup of
 * one payment type by its own statement. ErzeugeDatenObjektAus turns each row into a Zaar, and the
 * two parameter lists bind an object's fields for saving or deleting.
 */
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
	public class ZaarMapper : DatenMapper<GlobaleDefinitionen.Zaar>, IZaarMapper
	{

		#region 'Eigene' SQL-Statements
		
		/// <summary>
		/// Stays null until _DefiniereZusaetzlicheSqlStatements has run, so LadeZahlungsart depends
		/// on that setup having happened first.
		/// </summary>
		private string _SelectFuerEineZahlungsart;

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			_SelectFuerEineZahlungsart = @"
SELECT * FROM dbo.zaar 
 WHERE zaar_mandant = @Mandant 
 AND zaar_zahlungsart = @Zahlungsart";
		}


		#endregion


		#region Öffentliche Methoden

		public GlobaleDefinitionen.Zaar LadeZahlungsart(GlobaleDefinitionen.ServerParameter serverParameter, byte zahlungsart) {
			var sqlParameter = new[] { 
				Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), 
				Abfragen.ErzeugeParameter("@Zahlungsart", zahlungsart) 
			};

			var elemente = _FuehreSqlStatementAus(serverParameter, sqlParameter, _SelectFuerEineZahlungsart);
			// Returns the first mapped row, or the type's default when no row matches.
			return elemente.FirstOrDefault();
		}


		#endregion

		#region Overrides

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// _SqlSelectAlle is filtered by client only; the remaining statements also filter by
			// payment-type number, and their parameter names must match those built in the two
			// parameter-list methods.
			_SqlSelectAlle =
@"SELECT * FROM dbo.Zaar WHERE zaar_mandant = @Mandant";
			_SqlSelectEinen =
@"SELECT * FROM dbo.Zaar WHERE zaar_zahlungsart = @ZaarZahlungsart
   AND zaar_mandant = @ZaarMandant";
			_SqlDelete =
@"DELETE FROM dbo.Zaar WHERE zaar_zahlungsart = @ZaarZahlungsart
   AND zaar_mandant = @ZaarMandant";
			_SqlUpdate =
@" UPDATE dbo.Zaar
	SET zaar_bez = @ZaarBez,
		zaar_beleg = @ZaarBeleg,
		zaar_reihenfolge = @ZaarReihenfolge,
		zaar_aktiv = @ZaarAktiv,
		zaar_editor = @ZaarEditor,
		zaar_editdat = @ZaarEditdat
 WHERE zaar_zahlungsart = @ZaarZahlungsart
   AND zaar_mandant = @ZaarMandant";
			_SqlInsert =
@"INSERT dbo.Zaar (zaar_zahlungsart, zaar_mandant, zaar_bez, zaar_beleg,
   zaar_reihenfolge, zaar_aktiv, zaar_editor, zaar_editdat
   ) VALUES (@ZaarZahlungsart, @ZaarMandant, @ZaarBez, @ZaarBeleg,
   @ZaarReihenfolge, @ZaarAktiv, @ZaarEditor, @ZaarEditdat)";
		}

		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Zaar element)
		{
			// Both key fields are read as byte, so the <= 0 test rejects exactly 0 in either field
			// before the base class stores or deletes the element.
			if (element.zaar_zahlungsart <= 0 || element.zaar_mandant <= 0)
				throw new System.ArgumentException();
		}

		public override GlobaleDefinitionen.Zaar ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// The casts unbox, so each column must come back as exactly that .NET type (tinyint as
			// byte, smallint as short); only beleg, reihenfolge and aktiv allow DBNull, and the
			// others, including zaar_bez before Trim, expect a value.
			var zaar = new GlobaleDefinitionen.Zaar {
                zaar_zahlungsart = (byte)datensatz["zaar_zahlungsart"],
                zaar_mandant = (byte)datensatz["zaar_mandant"],
                zaar_bez = ((string)datensatz["zaar_bez"]).Trim(),
                zaar_beleg = datensatz["zaar_beleg"] != System.DBNull.Value ? (byte?)datensatz["zaar_beleg"] : null,
                zaar_reihenfolge = datensatz["zaar_reihenfolge"] != System.DBNull.Value ? (byte?)datensatz["zaar_reihenfolge"] : null,
                zaar_aktiv = datensatz["zaar_aktiv"] != System.DBNull.Value ? (bool?)datensatz["zaar_aktiv"] : null,
                zaar_editor = (short)datensatz["zaar_editor"],
                zaar_editdat = (System.DateTime)datensatz["zaar_editdat"]
			};

		    // Loaded objects start as unchanged.
		    zaar.Status = GlobaleDefinitionen.ElementStatus.Unveraendert;
			return zaar;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Zaar element)
		{
			// Supplies all eight @Zaar… names that _SqlInsert and _SqlUpdate use; the nullable
			// beleg, reihenfolge and aktiv values are passed as they are to ErzeugeParameter.
			return new[] { 
               Abfragen.ErzeugeParameter("@ZaarZahlungsart", element.zaar_zahlungsart)
               , Abfragen.ErzeugeParameter("@ZaarMandant", element.zaar_mandant)
               , Abfragen.ErzeugeParameter("@ZaarBez", element.zaar_bez)
               , Abfragen.ErzeugeParameter("@ZaarBeleg", element.zaar_beleg)
               , Abfragen.ErzeugeParameter("@ZaarReihenfolge", element.zaar_reihenfolge)
               , Abfragen.ErzeugeParameter("@ZaarAktiv", element.zaar_aktiv)
               , Abfragen.ErzeugeParameter("@ZaarEditor", element.zaar_editor)
               , Abfragen.ErzeugeParameter("@ZaarEditdat", element.zaar_editdat)              
            };
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Zaar element)
		{
			// Only the two key parameters are needed, matching _SqlDelete's WHERE clause.
			return new[] {
               Abfragen.ErzeugeParameter("@ZaarZahlungsart", element.zaar_zahlungsart)
               , Abfragen.ErzeugeParameter("@ZaarMandant", element.zaar_mandant)
            };
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Zaar element)
		{
			// Replaces AktuelleFehlermeldungen with the result of a fresh ZaarPruefung run over
			// the element, so messages from an earlier element do not carry over.
			AktuelleFehlermeldungen = new GlobaleDefinitionen.ZaarPruefung().Pruefe(element);
		}

		#endregion
	}
}
