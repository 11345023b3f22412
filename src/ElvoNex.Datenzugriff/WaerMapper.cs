/*
 * Fills in the table-specific parts of the generic DatenMapper for the waer table: SQL statements,
 * key checks, row-to-object conversion, parameter lists for save and delete, and validation. The
 * list statements filter by @Mandant only. Single-row, delete, update and insert statements use
 * the @Waer… names that the two parameter lists below provide, so statement placeholders and list
 * entries must stay in step.
 */
using System;
using System.Data;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Tools;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
public class WaerMapper : DatenMapper<Waer>, IWaerMapper
{

	protected override void _DefiniereGenerierteSqlStatements()
	{
			
// The full list and the short list run the same query and are filtered only by mandant.
_SqlSelectAlle = "SELECT * FROM dbo.waer WHERE waer_mandant = @Mandant";

_SqlSelectKurzliste = "SELECT * FROM dbo.waer WHERE waer_mandant = @Mandant";

// A row is identified by mandant plus waer_waer; these two values also lead both parameter lists.
_SqlSelectEinen = "SELECT * FROM dbo.waer WHERE waer_mandant = @WaerMandant   AND waer_waer = @WaerWaer";

_SqlDelete = "DELETE FROM dbo.waer WHERE waer_mandant = @WaerMandant   AND waer_waer = @WaerWaer";

// The key columns appear only in the WHERE clause, so an update never changes a key; the nine
// updated columns plus the two keys account for all eleven save parameters.
_SqlUpdate = " UPDATE dbo.waer    SET waer_bez = @WaerBez,        waer_einheit = @WaerEinheit,        waer_dezi = @WaerDezi,        waer_rund = @WaerRund,        waer_abzug = @WaerAbzug,        waer_nummer = @WaerNummer,        waer_eu_waer = @WaerEuWaer,        waer_editor = @WaerEditor,        waer_editdat = @WaerEditdat WHERE waer_mandant = @WaerMandant   AND waer_waer = @WaerWaer";

// Columns and values must line up pairwise; a new column needs changes here, in _SqlUpdate, in
// ErzeugeDatenObjektAus and in the save list.
_SqlInsert = "INSERT dbo.waer (waer_mandant, waer_waer, waer_bez, waer_einheit,   waer_dezi, waer_rund, waer_abzug, waer_nummer,   waer_eu_waer, waer_editor, waer_editdat) VALUES (@WaerMandant, @WaerWaer, @WaerBez, @WaerEinheit,   @WaerDezi, @WaerRund, @WaerAbzug, @WaerNummer,   @WaerEuWaer, @WaerEditor, @WaerEditdat)";

	}

	protected override void _PruefeSchluesselFelder(Waer element)
	{
        // Mandant 0 or a null, empty or whitespace-only key raises an ArgumentException without a
        // message.
        if (element.waer_mandant <= 0 || String.IsNullOrWhiteSpace(element.waer_waer))
        {
            throw new ArgumentException();
        }
	}

	/// <summary>
	/// Each column is read by name with a fixed CLR type, so these types must match the table's
	/// column types; columns read as Nullable&lt;T&gt; can hold no value.
	/// </summary>
	public override Waer ErzeugeDatenObjektAus(IDataRecord datensatz)
	{
	Waer _element = new Waer();

	_element.waer_mandant = _ErmittleWert<Byte>(datensatz, "waer_mandant");

	_element.waer_waer = _ErmittleWert<String>(datensatz, "waer_waer");

	_element.waer_bez = _ErmittleWert<String>(datensatz, "waer_bez");

	_element.waer_einheit = _ErmittleWert<Decimal>(datensatz, "waer_einheit");

	_element.waer_dezi = _ErmittleWert<Nullable<Decimal>>(datensatz, "waer_dezi");

	_element.waer_rund = _ErmittleWert<Nullable<Byte>>(datensatz, "waer_rund");

	_element.waer_abzug = _ErmittleWert<Nullable<Decimal>>(datensatz, "waer_abzug");

	_element.waer_nummer = _ErmittleWert<Nullable<Int16>>(datensatz, "waer_nummer");

	_element.waer_eu_waer = _ErmittleWert<Nullable<Boolean>>(datensatz, "waer_eu_waer");

	_element.waer_editor = _ErmittleWert<Int16>(datensatz, "waer_editor");

	// Status is set to Nichts on the same line, after the last field has been read.
	_element.waer_editdat = _ErmittleWert<DateTime>(datensatz, "waer_editdat");	_element.Status = ElementStatus.Nichts;
        return _element;
	}

	/// <summary>
	/// Supplies a value for every placeholder in both _SqlUpdate and _SqlInsert, keys included.
	/// </summary>
	protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Waer element)
	{
        return new[]
                   {
			Abfragen.ErzeugeParameter("@WaerMandant", element.waer_mandant)
			,Abfragen.ErzeugeParameter("@WaerWaer", element.waer_waer)
			,Abfragen.ErzeugeParameter("@WaerBez", element.waer_bez)
			,Abfragen.ErzeugeParameter("@WaerEinheit", element.waer_einheit)
			,Abfragen.ErzeugeParameter("@WaerDezi", element.waer_dezi)
			,Abfragen.ErzeugeParameter("@WaerRund", element.waer_rund)
			,Abfragen.ErzeugeParameter("@WaerAbzug", element.waer_abzug)
			,Abfragen.ErzeugeParameter("@WaerNummer", element.waer_nummer)
			,Abfragen.ErzeugeParameter("@WaerEuWaer", element.waer_eu_waer)
			,Abfragen.ErzeugeParameter("@WaerEditor", element.waer_editor)
			,Abfragen.ErzeugeParameter("@WaerEditdat", element.waer_editdat)
		};
	}

	/// <summary>
	/// Only the two key values are bound, matching the placeholders of _SqlDelete.
	/// </summary>
	protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Waer element)
	{
            return new[]
                       {
                           Abfragen.ErzeugeParameter("@WaerMandant", element.waer_mandant)
                           , Abfragen.ErzeugeParameter("@WaerWaer", element.waer_waer)
                       };
	}


	/// <summary>
	/// The error messages come from WaerPruefung for the given element.
	/// </summary>
	protected override void _SetzeAktuelleFehlermeldungenFuer(Waer element)
	{
		AktuelleFehlermeldungen = new WaerPruefung().Pruefe(element);
	}


}
}
