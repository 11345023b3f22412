/*
 * Maps contact rows of dbo.kdap, each identified by mandant, customer key and contact key, to Kdap
 * objects and back. The insert, update and select statements come from templates into which the
 * four text columns (name, position, mail, telephone) are passed as plain column or parameter
 * names, so a derived mapper can wrap them in other SQL expressions. Saving, deleting and key
 * checks run through the DatenMapper base, which this class feeds with parameter lists whose names
 * must match the templates. ErmittleMaxKeyKdapFuer reports the highest contact key of one
 * customer.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class KdapMapper : DatenMapper<Kdap>, IKdapMapper
    {
        #region Platzhalter 
        private const string _PlatzhalterKdapName = "kdap_name";
        private const string _PlatzhalterKdapPosition = "kdap_position";
        private const string _PlatzhalterKdapMail = "kdap_mail";
        private const string _PlatzhalterKdapTelefon = "kdap_telefon";
        #endregion

        #region Parameterplatzhalter 
        private const string _PlatzhalterParameterKdapName = "@KdapName";
        private const string _PlatzhalterParameterKdapPosition = "@KdapPosition";
        private const string _PlatzhalterParameterKdapMail = "@KdapMail";
        private const string _PlatzhalterParameterKdapTelefon = "@KdapTelefon";
        #endregion


        /// <summary>
        /// Set in _DefiniereZusaetzlicheSqlStatements and used only by ErmittleMaxKeyKdapFuer.
        /// </summary>
        private string _SqlSelectMaxKeyKdap;

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Removes one contact by its full three-part key. The parameter names match
            // _ErstelleParameterListeFuerLoeschung.
            _SqlDelete = "DELETE FROM dbo.kdap WHERE kdap_mandant = @KdapMandant   AND kdap_key_kund = @KdapKeyKund   AND kdap_key_kdap = @KdapKeyKdap";

            // Removes every contact of one mandant and, unlike the single delete, takes the
            // parameter @Mandant.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.kdap WHERE kdap_mandant = @Mandant";
            _SqlSelectAlle = this._DefiniereSqlSelectAlleStatement(_PlatzhalterKdapName, _PlatzhalterKdapPosition, _PlatzhalterKdapMail, _PlatzhalterKdapTelefon);
            _SqlSelectEinen = this._DefiniereSqlSelectEinenStatement(_PlatzhalterKdapName, _PlatzhalterKdapPosition, _PlatzhalterKdapMail, _PlatzhalterKdapTelefon);
            _SqlUpdate = this._DefiniereSqlUpdateStatement(_PlatzhalterParameterKdapName, _PlatzhalterParameterKdapPosition, _PlatzhalterParameterKdapMail, _PlatzhalterParameterKdapTelefon);
            _SqlInsert = this._DefiniereSqlInsertStatement(_PlatzhalterParameterKdapName, _PlatzhalterParameterKdapPosition, _PlatzhalterParameterKdapMail, _PlatzhalterParameterKdapTelefon);
        }

        protected string _DefiniereSqlInsertStatement(string parameterKdapName, string parameterKdapPosition, string parameterKdapMail, string parameterKdapTelefon)
        {
            // The template goes through string.Format, so any literal brace added to this SQL must
            // be doubled. Slots {0} to {3} receive the text-column expressions in the order name,
            // position, mail, telephone.
            return string.Format(@"
INSERT dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name, 
                 kdap_position, kdap_mail, kdap_telefon, kdap_hauptansprechpartner, 
                 kdap_editor, kdap_editdat, kdap_deleditor, kdap_deldat)
 VALUES (@KdapMandant, 
         @KdapKeyKund, 
         @KdapKeyKdap, 
         {0}, 
         {1},
         {2}, 
         {3}, 
         @KdapHauptansprechpartner, 
         @KdapEditor, 
         @KdapEditdat, 
         @KdapDeleditor, 
         @KdapDeldat)", parameterKdapName, parameterKdapPosition, parameterKdapMail, parameterKdapTelefon);
        }


        protected string _DefiniereSqlUpdateStatement(string parameterKdapName, string parameterKdapPosition,
            string parameterKdapMail, string parameterKdapTelefon)
        {
            // Only the non-key columns are set, because the three key columns form the WHERE
            // clause; a changed key cannot be saved through this statement.
            return string.Format(@"
UPDATE dbo.kdap
   SET kdap_name = {0},
       kdap_position = {1},
       kdap_mail = {2},
       kdap_telefon = {3},
       kdap_hauptansprechpartner = @KdapHauptansprechpartner,
       kdap_editor = @KdapEditor,
       kdap_editdat = @KdapEditdat,
       kdap_deleditor = @KdapDeleditor,
       kdap_deldat = @KdapDeldat
 WHERE kdap_mandant = @KdapMandant
   AND kdap_key_kund = @KdapKeyKund
   AND kdap_key_kdap = @KdapKeyKdap", parameterKdapName, parameterKdapPosition, parameterKdapMail, parameterKdapTelefon);
        }

        protected string _DefiniereSqlSelectEinenStatement(string kdapName, string kdapPosition,
                string kdapMail, string kdapTelefon)
        {
            // Each substituted expression is aliased back to its column name, so
            // ErzeugeDatenObjektAus can read the row by those names whatever expression was passed
            // in.
            return string.Format(@"
SELECT kdap_mandant
      ,kdap_key_kund
      ,kdap_key_kdap
      ,{0} AS kdap_name
      ,{1} AS kdap_position
      ,{2} AS kdap_mail
      ,{3} AS kdap_telefon
      ,kdap_hauptansprechpartner
      ,kdap_editor
      ,kdap_editdat
      ,kdap_deleditor
      ,kdap_deldat
  FROM dbo.kdap
 WHERE kdap_mandant = @KdapMandant
   AND kdap_key_kund = @KdapKeyKund
   AND kdap_key_kdap = @KdapKeyKdap", kdapName, kdapPosition, kdapMail, kdapTelefon);
        }

        protected string _DefiniereSqlSelectAlleStatement(string kdapName, string kdapPosition, 
            string kdapMail, string kdapTelefon)
        { 
            // Selects all contacts of the mandant in @Mandant. The <<PlatzhalterWhere>> marker
            // stays in the text and is not replaced here.
            return string.Format(@"
SELECT kdap_mandant
      ,kdap_key_kund
      ,kdap_key_kdap
      ,{0} AS kdap_name
      ,{1} AS kdap_position
      ,{2} AS kdap_mail
      ,{3} AS kdap_telefon
      ,kdap_hauptansprechpartner
      ,kdap_editor
      ,kdap_editdat
      ,kdap_deleditor
      ,kdap_deldat
 FROM dbo.kdap WHERE kdap_mandant = @Mandant
<<PlatzhalterWhere>>", kdapName, kdapPosition, kdapMail, kdapTelefon);
        }

        #region Trenner --------------------------------------- Zusätzliche Methoden -----------------------------------
protected override void _DefiniereZusaetzlicheSqlStatements()
{
    _SqlSelectKurzliste = @"SELECT kdap_mandant FROM dbo.kdap WHERE kdap_mandant = @Mandant";
    // ISNULL turns missing keys into 0, so for a customer with keys 1, 3 and 7 the query returns
    // 7. Being an aggregate, it returns one row even when the customer has no contacts, and that
    // row holds a NULL maximum.
    _SqlSelectMaxKeyKdap = @"SELECT MAX(ISNULL(kdap_key_kdap, 0)) AS kdap_key_kdap FROM dbo.kdap WHERE kdap_mandant = @Mandant AND kdap_key_kund = @KeyKund";
}

        public int ErmittleMaxKeyKdapFuer(ServerParameter serverParameter, int keyKund)
        {
            IDataParameter[] parameterListe = new IDataParameter[]
            {
               this.Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
               this.Abfragen.ErzeugeParameter("@KeyKund", keyKund)
            };

            // The result comes back as a Kdap collection, and the maximum is read from its
            // kdap_key_kdap field.
            ObservableCollection<Kdap> resultats = this._FuehreSqlStatementAus(serverParameter, parameterListe, _SqlSelectMaxKeyKdap);

            // First() finds an element here because the aggregate query returns one row. How a
            // NULL maximum becomes an int depends on _ErmittleWert.
            int result = resultats.First().kdap_key_kdap;
            return result;
        }

        #endregion

        protected override void _PruefeSchluesselFelder(Kdap element)
        {
            // Only the mandant is checked: a value of 0 or below throws, while the customer and
            // contact keys are not checked.
            if (element.kdap_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        public override Kdap ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Kdap result = new Kdap();
            // The mandant is read as a byte and the editors as short. The deletion editor and
            // deletion date are nullable, while the edit date is not.
            result.kdap_mandant = this._ErmittleWert<byte>(datensatz, "kdap_mandant");
            result.kdap_key_kund = this._ErmittleWert<int>(datensatz, "kdap_key_kund");
            result.kdap_key_kdap = this._ErmittleWert<int>(datensatz, "kdap_key_kdap");
            // The text columns are read through the same names that the select templates use as
            // aliases.
            result.kdap_name = this._ErmittleWert<string>(datensatz, _PlatzhalterKdapName);
            result.kdap_position = this._ErmittleWert<string>(datensatz, _PlatzhalterKdapPosition);
            result.kdap_mail = this._ErmittleWert<string>(datensatz, _PlatzhalterKdapMail);
            result.kdap_telefon = this._ErmittleWert<string>(datensatz, _PlatzhalterKdapTelefon);
            result.kdap_hauptansprechpartner = this._ErmittleWert<bool>(datensatz, "kdap_hauptansprechpartner");
            result.kdap_editor = this._ErmittleWert<short>(datensatz, "kdap_editor");
            result.kdap_editdat = this._ErmittleWert<DateTime>(datensatz, "kdap_editdat");
            result.kdap_deleditor = this._ErmittleWert<short?>(datensatz, "kdap_deleditor");
            result.kdap_deldat = this._ErmittleWert<DateTime?>(datensatz, "kdap_deldat");
            // Marks the object as already stored, since it was built from a database row.
            result.Status = ElementStatus.Gespeichert;

            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kdap element)
        {
            // Parameter names must match those in the insert and update templates. The four text
            // values are bound to the plain parameter names that this class substitutes into them.
            IDataParameter[] result = new IDataParameter[]
            {
                this.Abfragen.ErzeugeParameter("@KdapMandant", element.kdap_mandant),
                this.Abfragen.ErzeugeParameter("@KdapKeyKund", element.kdap_key_kund),
                this.Abfragen.ErzeugeParameter("@KdapKeyKdap", element.kdap_key_kdap), 
                this.Abfragen.ErzeugeParameter(_PlatzhalterParameterKdapName, element.kdap_name),
                this.Abfragen.ErzeugeParameter(_PlatzhalterParameterKdapPosition, element.kdap_position),
                this.Abfragen.ErzeugeParameter(_PlatzhalterParameterKdapMail, element.kdap_mail),
                this.Abfragen.ErzeugeParameter(_PlatzhalterParameterKdapTelefon, element.kdap_telefon),
                this.Abfragen.ErzeugeParameter("@KdapHauptansprechpartner", element.kdap_hauptansprechpartner),
                this.Abfragen.ErzeugeParameter("@KdapEditor", element.kdap_editor),
                this.Abfragen.ErzeugeParameter("@KdapEditdat", element.kdap_editdat),
                this.Abfragen.ErzeugeParameter("@KdapDeleditor", element.kdap_deleditor),
                this.Abfragen.ErzeugeParameter("@KdapDeldat", element.kdap_deldat),
            };

            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kdap element)
        {
            IDataParameter[] result = new IDataParameter[]
            {
                this.Abfragen.ErzeugeParameter("@KdapMandant", element.kdap_mandant),
                this.Abfragen.ErzeugeParameter("@KdapKeyKund", element.kdap_key_kund),
                this.Abfragen.ErzeugeParameter("@KdapKeyKdap", element.kdap_key_kdap)
            };

            return result;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Kdap element)
        {
            // A new KdapPruefung is created on each call, and its result replaces the previous
            // messages.
            this.AktuelleFehlermeldungen = (new KdapPruefung()).Pruefe(element);
        }
    }
}
