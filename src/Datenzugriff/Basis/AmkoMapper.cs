/*
 * Maps rows of dbo.amko to Amko objects and back through the DatenMapper base class. The SQL
 * fields it fills are keyed by mandant, key_amko and kontext. The matching parameter lists come
 * from _ErstelleParameterListeFuerSpeicherung (all eight columns) and
 * _ErstelleParameterListeFuerLoeschung (key only). It also adds a short-list query and a
 * delete-all-per-mandant statement. Content checks are delegated to AmkoPruefung.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public class AmkoMapper :
        DatenMapper<Amko>,
        IAmkoMapper
    {
        /// <summary>
        /// The short list returns only the amko_mandant column, with one row for each amko row of
        /// that mandant.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste =
                @"SELECT amko_mandant
FROM dbo.amko 
WHERE amko_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The statements that work on a whole mandant use @Mandant, while single-row
            // statements use the @Amko… key names.
            this._SqlSelectAlle =
                @"SELECT * FROM dbo.amko 
WHERE amko_mandant = @Mandant";

            this._SqlSelectEinen =
                @"SELECT * FROM dbo.amko 
WHERE amko_mandant = @AmkoMandant 
  AND amko_key_amko = @AmkoKeyAmko 
  AND amko_kontext = @AmkoKontext";

            this._SqlDelete =
                @"DELETE FROM dbo.amko 
WHERE amko_mandant = @AmkoMandant 
  AND amko_key_amko = @AmkoKeyAmko 
  AND amko_kontext = @AmkoKontext";

            // The update writes amko_editor and amko_editdat from whatever the element holds; this
            // class stamps neither value.
            this._SqlUpdate =
                @" UPDATE dbo.amko 
   SET amko_eigenschaft = @AmkoEigenschaft,
       amko_max = @AmkoMax,
       amko_min = @AmkoMin,
       amko_editor = @AmkoEditor,
       amko_editdat = @AmkoEditdat
WHERE amko_mandant = @AmkoMandant 
  AND amko_key_amko = @AmkoKeyAmko 
  AND amko_kontext = @AmkoKontext";

            this._SqlInsert =
                @"INSERT dbo.amko
(amko_mandant, amko_key_amko, amko_kontext, amko_eigenschaft, 
  amko_max, amko_min, amko_editor, amko_editdat)
VALUES (@AmkoMandant, @AmkoKeyAmko, @AmkoKontext, @AmkoEigenschaft, 
  @AmkoMax, @AmkoMin, @AmkoEditor, @AmkoEditdat)";

            // Removes every amko row of one mandant, whatever its key_amko or kontext.
            this._SqlDeleteFuerFilter =
                @"DELETE FROM dbo.amko 
WHERE amko_mandant = @Mandant";
        }

        #region Abstrakte Methoden der Basisklasse

        protected override void _PruefeSchluesselFelder(Amko element)
        {
            // amko_key_amko is not checked, so 0 or negative keys pass. Mandant must be at least 1
            // and kontext must be non-blank, otherwise an ArgumentException without a message is
            // thrown.
            if (element.amko_mandant <= 0 ||
                String.IsNullOrWhiteSpace(element.amko_kontext))
            {
                throw new ArgumentException();
            }
        }

        public override Amko ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column types are fixed here: mandant is read as Byte, key as Int32, max and min as
            // Decimal, and editor as Int16. The new object is marked Unveraendert.
            Amko zurueck
                = new Amko()
                {
                  amko_mandant = base._ErmittleWert<Byte>(datensatz, "amko_mandant"),
amko_key_amko = base._ErmittleWert<Int32>(datensatz, "amko_key_amko"),
amko_kontext = base._ErmittleWert<String>(datensatz, "amko_kontext"),
amko_eigenschaft = base._ErmittleWert<String>(datensatz, "amko_eigenschaft"),
amko_max = base._ErmittleWert<Decimal>(datensatz, "amko_max"),
amko_min = base._ErmittleWert<Decimal>(datensatz, "amko_min"),
amko_editor = base._ErmittleWert<Int16>(datensatz, "amko_editor"),
amko_editdat = base._ErmittleWert<DateTime>
          (datensatz, "amko_editdat"),
                  Status = ElementStatus.Unveraendert
                };

            return zurueck;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Amko element)
        {

        // These names must match the placeholders in both the insert and the update statements.
        const String Mandant = "@AmkoMandant";
        const String KeyAmko = "@AmkoKeyAmko";
        const String Kontext = "@AmkoKontext";
        const String Eigenschaft = "@AmkoEigenschaft";
        const String Max = "@AmkoMax";
        const String Min = "@AmkoMin";
        const String Editor = "@AmkoEditor";
        const String Editdat = "@AmkoEditdat";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Mandant, element.amko_mandant),
  Abfragen.ErzeugeParameter(KeyAmko, element.amko_key_amko),
  Abfragen.ErzeugeParameter(Kontext, element.amko_kontext),
  Abfragen.ErzeugeParameter(Eigenschaft, element.amko_eigenschaft),
  Abfragen.ErzeugeParameter(Max, element.amko_max),
  Abfragen.ErzeugeParameter(Min, element.amko_min),
  Abfragen.ErzeugeParameter(Editor, element.amko_editor),
  Abfragen.ErzeugeParameter(Editdat, element.amko_editdat)
            };
        }

        protected override IDataParameter[]
            _ErstelleParameterListeFuerLoeschung(Amko element)
        {

        // Delete needs only the three key columns, the same as the WHERE clauses of select-one and
        // delete.
        const String Mandant = "@AmkoMandant";
        const String KeyAmko = "@AmkoKeyAmko";
        const String Kontext = "@AmkoKontext";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Mandant, element.amko_mandant),
  Abfragen.ErzeugeParameter(KeyAmko, element.amko_key_amko),
  Abfragen.ErzeugeParameter(Kontext, element.amko_kontext)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(
            Amko element)
        {
            // Replaces the current messages with the result of an AmkoPruefung check of this
            // element.
            this.AktuelleFehlermeldungen
                = new AmkoPruefung().Pruefe(element);
        }

        #endregion

    }
}
