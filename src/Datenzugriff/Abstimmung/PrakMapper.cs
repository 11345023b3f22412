/*
 * Maps rows of dbo.prak to Prak objects and back for the generic DatenMapper base, which gets its
 * SQL texts, parameter lists and validation from this class. Reading goes through
 * ErzeugeDatenObjektAus. Writing goes through the save parameter list, which fills every named
 * parameter used by both the INSERT and the UPDATE text. Deleting needs only the key.
 */
using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    public class PrakMapper : DatenMapper<Prak>, IPrakMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.prak ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.prak ";
            // The single column prak_key_prak identifies a row, so @PrakKeyPrak is the only
            // parameter of select and delete.
            _SqlSelectEinen = "SELECT * FROM dbo.prak WHERE prak_key_prak = @PrakKeyPrak";
            _SqlDelete = "DELETE FROM dbo.prak WHERE prak_key_prak = @PrakKeyPrak";
            _SqlUpdate = " UPDATE dbo.prak    SET prak_Bez = @PrakBez,        prak_editor = @PrakEditor,        prak_editdat = @PrakEditdat WHERE prak_key_prak = @PrakKeyPrak";
            _SqlInsert = "INSERT dbo.prak (prak_key_prak, prak_Bez, prak_editor, prak_editdat) VALUES (@PrakKeyPrak, @PrakBez, @PrakEditor, @PrakEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.prak ";
        }

        /// <summary>
        /// Left empty, so no key value of a Prak is rejected before use, not even a key of 0.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Prak element)
        {
        }

        public override Prak ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var elm = new Prak();
            elm.prak_key_prak = _ErmittleWert<int>(datensatz, "prak_key_prak");
            // The database column is spelled prak_Bez, and the UPDATE and INSERT texts use the
            // same spelling.
            elm.prak_bez = _ErmittleWert<string>(datensatz, "prak_Bez");
            elm.prak_editor = _ErmittleWert<short>(datensatz, "prak_editor");
            elm.prak_editdat = _ErmittleWert<DateTime>(datensatz, "prak_editdat");

            elm.Status = ElementStatus.Dirty;
            return elm;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prak element)
        {
            // The same four parameters serve INSERT and UPDATE; the UPDATE uses @PrakKeyPrak only
            // in its WHERE clause, so it cannot change the key.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@PrakKeyPrak", element.prak_key_prak),
				Abfragen.ErzeugeParameter("@PrakBez", element.prak_bez),
				Abfragen.ErzeugeParameter("@PrakEditor", element.prak_editor),
				Abfragen.ErzeugeParameter("@PrakEditdat", element.prak_editdat)
			};
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prak element)
        {
            return new [] 
			{
				Abfragen.ErzeugeParameter("@PrakKeyPrak", element.prak_key_prak)
			};
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Prak element)
        {
            // Replaces the messages held in AktuelleFehlermeldungen with the result of a new
            // PrakPruefung run on this element.
            AktuelleFehlermeldungen = new PrakPruefung().Pruefe(element);
        }
    }
}
