/*
 * Maps rows of dbo.form, keyed by mandant and form code, to Form objects and back on top of the
 * DatenMapper base class. The two Definiere overrides fill the SQL text fields.
 * ErzeugeDatenObjektAus turns each read row into a Form. The key check, the two parameter lists
 * and the validation hook serve the base class's insert, update and delete. HoleNeuesKennzeichen
 * also proposes a free numeric form code for the current mandant, using a query prepared in
 * _DefiniereZusaetzlicheSqlStatements, so that hook must have run before it is called.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Formen auf die Datenbank.
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse Formenbezogen 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// Die Klasse übernimmt auch die Generierung einer neuen Kennziffer für 
    /// das Datenobjekt soweit notwendig.
    /// </summary>
    public class FormMapper : DatenMapper<Form>, IFormMapper
    {
        /// <summary>
        /// Query text for proposing a new code; it is null until
        /// _DefiniereZusaetzlicheSqlStatements has assigned it.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Methode zum Aufsetzen der speziellen SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            var sql = "";
            // Yields the smallest code that passes every condition below, or 0 when none does, so
            // the scalar is never NULL.
            sql += "\r\nSELECT ISNULL(MIN(CONVERT(INT, form_form)), 0)     ";
            sql += "\r\n  FROM dbo.form   ";
            sql += "\r\n WHERE form_mandant = @Mandant     ";
            // Skips every code that contains a letter A–Z or a–z.
            sql += "\r\n   AND PATINDEX('%[A-Za-z]%', form_form) = 0  ";
            // Together with the line above, this keeps only codes below 999, so the successor
            // computed next is at most 999 and fits the three characters of VARCHAR(3).
            sql += "\r\n   AND (PATINDEX('%[A-Za-z]%', form_form) > 0 OR CONVERT(INT, form.form_form) < 999)";
            // Keeps a code only if its successor, written without leading zeros, is not used by
            // the same mandant. Example: codes 1, 2, 3 and 7 leave 3 and 7, and the minimum is 3.
            sql += "\r\n   AND NOT EXISTS(SELECT form_mandant from dbo.form A where A.form_mandant = form.form_mandant AND A.form_form = CONVERT(VARCHAR(3), CONVERT(INT, form.form_form) + 1))";
            _SqlSelectMaxKennzeichen  = sql;
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            // The query is limited to the mandant of the current server parameters.
            var parameter = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // The scalar is unboxed as int, matching the INT that MIN(CONVERT(INT, ...)) produces.
            var ergebnis = (int) Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            // The successor of the found code is the proposal: 3 in the example above gives 4, and
            // a mandant without numeric codes gets 0 + 1 = 1.
            ergebnis++;
            // Invariant culture keeps the text to plain digits, the same form the query compares
            // against.
            return ergebnis.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
		{
            // Lists all forms of one mandant; it binds @Mandant, which neither parameter list
            // built below contains.
            _SqlSelectAlle = @"SELECT * FROM dbo.form WHERE form_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.form WHERE form_mandant = @FormMandant   AND form_form = @FormForm";

            // Both key columns must match, using the two names that
            // _ErstelleParameterListeFuerLoeschung supplies.
            _SqlDelete = @"DELETE FROM dbo.form WHERE form_mandant = @FormMandant   AND form_form = @FormForm";

            // Only the four non-key columns are set; mandant and code appear solely in WHERE, so
            // an update cannot change a form's key.
            _SqlUpdate = @" UPDATE dbo.form    SET form_zisgrp = @FormZisgrp,        form_bez = @FormBez,        form_editor = @FormEditor,        form_editdat = @FormEditdat WHERE form_mandant = @FormMandant   AND form_form = @FormForm";

            _SqlInsert = @"INSERT dbo.form (form_mandant, form_form, form_zisgrp, form_bez,   form_editor, form_editdat) VALUES (@FormMandant, @FormForm, @FormZisgrp, @FormBez,   @FormEditor, @FormEditdat)";
		}

		/// <summary>
		/// Throws ArgumentException without a message when the mandant is not positive or the code
		/// is null, empty or whitespace only.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Form element)
        {
            if (element.form_mandant <= 0 || string.IsNullOrWhiteSpace(element.form_form))
            {
                throw new ArgumentException();
            }
        }

		/// <summary>
		/// Builds one Form from one row, reading each column by its name.
		/// </summary>
		public override Form ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
            var form = new Form()
                    {
                        form_mandant = _ErmittleWert<byte>(datensatz,"form_mandant"),
                        form_form = _ErmittleWert<string>(datensatz,"form_form"),
                        form_zisgrp = _ErmittleWert<string>(datensatz,"form_zisgrp"),
                        form_bez = _ErmittleWert<string>(datensatz,"form_bez"),
                        form_editor = _ErmittleWert<short>(datensatz,"form_editor"),
                        form_editdat = _ErmittleWert<DateTime>(datensatz,"form_editdat")
                    };

            // The object read from the row is marked Aktuell before it is returned.
            form.Status = ElementStatus.Aktuell;
            return form;
		}

		/// <summary>
		/// Supplies every placeholder of both _SqlInsert and _SqlUpdate, so the same list serves
		/// either statement, the key values included for the update's WHERE.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Form element)
		{
            // Achtung: Die Reihenfolge der auf zugeben Parameter ist ohne Bedeutung
            //          Da für SqlServer die Zuordnung mittels Parameternamen durchgeführt wird.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FormMandant", element.form_mandant),
                        Abfragen.ErzeugeParameter("@FormForm", element.form_form),
                        Abfragen.ErzeugeParameter("@FormZisgrp", element.form_zisgrp),
                        Abfragen.ErzeugeParameter("@FormBez", element.form_bez),
                        Abfragen.ErzeugeParameter("@FormEditor", element.form_editor),
                        Abfragen.ErzeugeParameter("@FormEditdat", element.form_editdat)
                    };
        }

		/// <summary>
		/// Only the two key values, matching the placeholders of _SqlDelete and _SqlSelectEinen.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Form element)
		{
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FormMandant", element.form_mandant),
                        Abfragen.ErzeugeParameter("@FormForm", element.form_form)

                    };
        }

		/// <summary>
		/// Replaces AktuelleFehlermeldungen with the result of a new FormPruefung run on the
		/// element; earlier messages are not kept.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Form element)
		{
            AktuelleFehlermeldungen = new FormPruefung().Pruefe(element);
        }
	}
}
