/*
 * Maps BenutzerRolle objects for the DatenMapper base class. Each override leaves its hook empty
 * or returns null, so no SQL statements, key check, parameter lists or data objects come from this
 * class.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;

using System.Data.SqlClient;

using GlobaleDefinitionen;

using System.Data;

namespace ElvoNex.Datenzugriff

{
    public class BenutzerRollenMapper : DatenMapper<BenutzerRolle>,
        IBenutzerRollenMapper
    {
        protected override void _PruefeSchluesselFelder(BenutzerRolle element)
        {
        }

        /// <summary>
        /// Returns null for any record, so nothing is built from the row that is passed in.
        /// </summary>
        public override BenutzerRolle ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return null;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(BenutzerRolle element)
        {
            return null;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(BenutzerRolle element)
        {
            return null;
        }

    }

}
