/*
 * Inserts and deletes dbo.robe rows that tie a robe_userid to a bero key within a mandant. No
 * select statement is set, and ErzeugeDatenObjektAus fills no field, so this mapper serves only
 * inserting and deleting.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RobeMapper : DatenMapper<Robe>, IRobeMapper
    {

        protected override void _PruefeSchluesselFelder(Robe element)
        {

        }

        /// <summary>
        /// Returns a Robe with default values; no column of the record is read.
        /// </summary>
        public override Robe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new Robe
            {
            };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlInsert = "INSERT INTO dbo.robe (robe_key_bero, robe_mandant, robe_userid) VALUES (@RobeKeyBero, @RobeMandant, @RobeUserid)";
            // Filters only by role key and mandant, not by user id. One delete therefore removes
            // the rows of every user of that role, for example both rows for users A and B under
            // key 3.
            _SqlDelete = "DELETE FROM dbo.robe WHERE robe_key_bero=@RobeKeyBero AND robe_mandant=@RobeMandant";

        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Robe element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@RobeKeyBero", element.robe_key_bero),
          Abfragen.ErzeugeParameter("@RobeMandant", element.robe_mandant)
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Robe element)
        {
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@RobeKeyBero", element.robe_key_bero),
          Abfragen.ErzeugeParameter("@RobeMandant", element.robe_mandant),
                Abfragen.ErzeugeParameter("@RobeUserid", element.robe_userid)};
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Robe element)
        {
            AktuelleFehlermeldungen = new FehlerObjekt();
        }
    }
}
