/*
 * Maps rows of dbo.prae to Prae objects and back through the DatenMapper base, keyed on mandant
 * and prae_praemie. Only the generated statements and overrides are defined here: key check, row
 * mapping, parameter lists and validation through PraePruefung. The short list selects the same
 * full rows as the select-all.
 */
using ElvoNex.Datenzugriff.Kern.Basis;
using ElvoNex.Datenzugriff.Kern.Datenbankabstraktion;
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class PraeMapper : DatenMapper<Prae>, IPraeMapper
    {
        #region Generierter Code
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Both lists bind @Mandant, while the key-based statements use @Prae-prefixed names
            // filled from the element.
            _SqlSelectAlle = @"SELECT * FROM dbo.prae WHERE prae_mandant = @Mandant";
            
            _SqlSelectKurzliste = @"SELECT * FROM dbo.prae WHERE prae_mandant = @Mandant";
            
            // prae_mandant and prae_praemie identify one row here, in the delete and in the
            // update's WHERE clause.
            _SqlSelectEinen = @"SELECT * FROM dbo.prae WHERE prae_mandant = @PraeMandant 
  AND prae_praemie = @PraePraemie";
            
            _SqlDelete = @"DELETE FROM dbo.prae WHERE prae_mandant = @PraeMandant 
  AND prae_praemie = @PraePraemie";
            
            // The key code prae_praemie is not in the SET list, so this statement cannot rename
            // it.
            _SqlUpdate = @" UPDATE dbo.prae
   SET prae_bez = @PraeBez,
       prae_ab = @PraeAb,
       prae_bis = @PraeBis,
       prae_praeber = @PraePraeber,
       prae_mg_um = @PraeMgUm,
       prae_redu = @PraeRedu,
       prae_editor = @PraeEditor,
       prae_editdat = @PraeEditdat
 WHERE prae_mandant = @PraeMandant 
  AND prae_praemie = @PraePraemie";
            
            _SqlInsert = @"INSERT dbo.prae (prae_mandant, prae_praemie, prae_bez, prae_ab, 
  prae_bis, prae_praeber, prae_mg_um, prae_redu, 
  prae_editor, prae_editdat)
VALUES (@PraeMandant, @PraePraemie, @PraeBez, @PraeAb, 
  @PraeBis, @PraePraeber, @PraeMgUm, @PraeRedu, 
  @PraeEditor, @PraeEditdat)";
        }

        protected override void _PruefeSchluesselFelder(Prae element)
        {
            // Both key parts are checked: the mandant must be above zero and the code must not be
            // blank.
            if(element.prae_mandant <= 0 || string.IsNullOrWhiteSpace(element.prae_praemie))
            {
                throw new ArgumentException();
            }
        }

        public override Prae ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Prae();
            element.prae_mandant = _ErmittleWert<byte>(datensatz, "prae_mandant");
            element.prae_praemie = _ErmittleWert<string>(datensatz, "prae_praemie");
            element.prae_bez = _ErmittleWert<string>(datensatz, "prae_bez");
            element.prae_ab = _ErmittleWert<DateTime>(datensatz, "prae_ab");
            // prae_bis is the only nullable date, so a missing end is read as null, while prae_ab
            // is always read as a value.
            element.prae_bis = _ErmittleWert<DateTime?>(datensatz, "prae_bis");
            element.prae_praeber = _ErmittleWert<byte>(datensatz, "prae_praeber");
            element.prae_mg_um = _ErmittleWert<byte>(datensatz, "prae_mg_um");
            element.prae_redu = _ErmittleWert<byte>(datensatz, "prae_redu");
            element.prae_editor = _ErmittleWert<short>(datensatz, "prae_editor");
            element.prae_editdat = _ErmittleWert<DateTime>(datensatz, "prae_editdat");
            // Marks the object as coming from the database rather than newly created.
            element.Status = ElementStatus.DatenAusDatenbankGeladen;

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prae element)
        {
            // Holds ten names that must match the placeholders in both _SqlInsert and _SqlUpdate.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@PraeMandant", element.prae_mandant),
                       Abfragen.ErzeugeParameter("@PraePraemie", element.prae_praemie),
                       Abfragen.ErzeugeParameter("@PraeBez", element.prae_bez),
                       Abfragen.ErzeugeParameter("@PraeAb", element.prae_ab),
                       Abfragen.ErzeugeParameter("@PraeBis", element.prae_bis),
                       Abfragen.ErzeugeParameter("@PraePraeber", element.prae_praeber),
                       Abfragen.ErzeugeParameter("@PraeMgUm", element.prae_mg_um),
                       Abfragen.ErzeugeParameter("@PraeRedu", element.prae_redu),
                       Abfragen.ErzeugeParameter("@PraeEditor", element.prae_editor),
                       Abfragen.ErzeugeParameter("@PraeEditdat", element.prae_editdat),
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prae element)
        {
            // Holds only the two key columns, matching _SqlDelete.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@PraeMandant", element.prae_mandant),
                       Abfragen.ErzeugeParameter("@PraePraemie", element.prae_praemie),
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Prae element)
        {
            // Replaces the previous messages with a fresh PraePruefung result.
            AktuelleFehlermeldungen = new PraePruefung().Pruefe(element);
        }

        #endregion
    }
}
