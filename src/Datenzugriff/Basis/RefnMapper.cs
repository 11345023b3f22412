/*
 * Maps rows of dbo.refn to Refn objects and back through the DatenMapper base class. The rows are
 * keyed by mandant, typ and schluessel. The generated statements use @Refn… names, which
 * _ErstelleParameterListeFuerSpeicherung (all four columns) and
 * _ErstelleParameterListeFuerLoeschung (key only) supply. A short-list query and a
 * delete-all-per-mandant statement use @Mandant. Content checks come from RefnPruefung.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public class RefnMapper :
        DatenMapper<Refn>,
        IRefnMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the refn_mandant column, with one row for each refn row of that
            // mandant.
            this._SqlSelectKurzliste =
                @"SELECT refn_mandant
FROM dbo.refn 
WHERE refn_mandant = @Mandant";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle =
                @"SELECT * FROM dbo.refn 
WHERE refn_mandant = @Mandant";

            // Select-one, delete and update share the three-column key.
            this._SqlSelectEinen =
                @"SELECT * FROM dbo.refn 
WHERE refn_mandant = @RefnMandant 
  AND refn_typ = @RefnTyp 
  AND refn_schluessel = @RefnSchluessel";

            this._SqlDelete =
                @"DELETE FROM dbo.refn 
WHERE refn_mandant = @RefnMandant 
  AND refn_typ = @RefnTyp 
  AND refn_schluessel = @RefnSchluessel";

            // Only the running number refn_lfd_nummer changes in an update. Changing the type or
            // key requires a delete followed by an insert.
            this._SqlUpdate =
                @" UPDATE dbo.refn 
   SET refn_lfd_nummer = @RefnLfdNummer
WHERE refn_mandant = @RefnMandant 
  AND refn_typ = @RefnTyp 
  AND refn_schluessel = @RefnSchluessel";

            this._SqlInsert =
                @"INSERT dbo.refn
(refn_mandant, refn_typ, refn_schluessel, refn_lfd_nummer)
VALUES (@RefnMandant, @RefnTyp, @RefnSchluessel, @RefnLfdNummer)";

            // Removes every refn row of one mandant, whatever its type or key.
            this._SqlDeleteFuerFilter =
                @"DELETE FROM dbo.refn 
WHERE refn_mandant = @Mandant";
        }

        #region Abstrakte Methoden der Basisklasse

        protected override void _PruefeSchluesselFelder(Refn element)
        {
            // Mandant and typ must both be at least 1, and schluessel must be non-blank. A failure
            // throws an ArgumentException without a message.
            if (element.refn_mandant <= 0 ||
                element.refn_typ <= 0 ||
                String.IsNullOrWhiteSpace(element.refn_schluessel))
            {
                throw new ArgumentException();
            }
        }

        public override Refn ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column types are fixed here: mandant is read as Byte, typ as Int16 and lfd_nummer as
            // Int32. The new object is marked Unveraendert.
            Refn zurueck
                = new Refn()
                {
                  refn_mandant = base._ErmittleWert<Byte>(datensatz, "refn_mandant"),
refn_typ = base._ErmittleWert<Int16>(datensatz, "refn_typ"),
refn_schluessel = base._ErmittleWert<String>(datensatz, "refn_schluessel"),
refn_lfd_nummer = base._ErmittleWert<Int32>(datensatz, "refn_lfd_nummer"),
                  Status = ElementStatus.Unveraendert
                };

            return zurueck;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(
            Refn element)
        {

        // These names must match the placeholders of both the insert and the update statements.
        const String Mandant = "@RefnMandant";
        const String Typ = "@RefnTyp";
        const String Schluessel = "@RefnSchluessel";
        const String LfdNummer = "@RefnLfdNummer";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Mandant, element.refn_mandant),
  Abfragen.ErzeugeParameter(Typ, element.refn_typ),
  Abfragen.ErzeugeParameter(Schluessel, element.refn_schluessel),
  Abfragen.ErzeugeParameter(LfdNummer, element.refn_lfd_nummer)
            };
        }

        protected override IDataParameter[]
            _ErstelleParameterListeFuerLoeschung(Refn element)
        {

        // Deletion needs only the three key columns.
        const String Mandant = "@RefnMandant";
        const String Typ = "@RefnTyp";
        const String Schluessel = "@RefnSchluessel";

            return new IDataParameter[] {
          Abfragen.ErzeugeParameter(Mandant, element.refn_mandant),
  Abfragen.ErzeugeParameter(Typ, element.refn_typ),
  Abfragen.ErzeugeParameter(Schluessel, element.refn_schluessel)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(
            Refn element)
        {
            // Replaces the current messages with the result of a RefnPruefung check of this
            // element.
            this.AktuelleFehlermeldungen
                = new RefnPruefung().Pruefe(element);
        }

        #endregion

    }
}
