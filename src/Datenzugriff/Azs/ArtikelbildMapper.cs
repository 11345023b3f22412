/*
 * Maps Artikelbild objects for the DatenMapper base class. Every override here leaves its hook
 * empty or returns null, so this class supplies no SQL statements, no key check, no parameter
 * lists and no data objects.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;

using System.Data.SqlClient;

using GlobaleDefinitionen;

using System.Data;

namespace ElvoNex.Datenzugriff

{
    public class ArtikelbildMapper : DatenMapper<Artikelbild>,
        IArtikelbildMapper
    {
        protected override void _PruefeSchluesselFelder(Artikelbild element)
        {
        }

        /// <summary>
        /// Returns null for any record, so nothing is built from the row that is passed in.
        /// </summary>
        public override Artikelbild ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return null;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Artikelbild element)
        {
            return null;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Artikelbild element)
        {
            return null;
        }

    }

}
