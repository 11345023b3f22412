/*
 * Reads a combined list of branches and client entries for one client. Every save, delete and
 * key-check hook throws NotSupportedException, so the mapper only reads. HoleFilialenUndMandanten
 * runs the UNION query defined in _DefiniereZusaetzlicheSqlStatements, and ErzeugeDatenObjektAus
 * expects rows in that query's shape, under the fili_* column names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FiliUndMansMapper : DatenMapper<FiliUndMans>, IFiliUndMansMapper
    {
        private string _SqlSelectFilialenUndMandanten;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste = "SELECT dean_mandant FROM dbo.dean WHERE dean_mandant = @Mandant";
            // The first SELECT names the result columns, so client rows from the second part come
            // back as fili_mandant, fili_key_fili, fili_fili (always 0) and fili_kurz. adre_typ is
            // 3 for branches and 5 for client rows. Branches with key 0 or a deletion date are
            // left out, UNION drops duplicate rows, and ORDER BY fili_fili sorts the merged
            // result.
            this._SqlSelectFilialenUndMandanten = @"
SELECT fili_mandant, fili_key_fili, fili_fili, fili_kurz, CONVERT(TINYINT, 3) AS adre_typ
  FROM dbo.fili 
 WHERE fili_mandant = @Mandant
   AND fili_key_fili <> 0 
   AND fili_deldat IS NULL
UNION
SELECT mans_mandant, mans_key_mans, 0, mand_kurz, CONVERT(TINYINT, 5) AS adre_typ
  FROM dbo.mand 
  LEFT JOIN dbo.mans ON mans.mans_mandant = mand.mand_mandant
 WHERE mans_mandant = @Mandant
 ORDER BY fili_fili";
        }

        /// <summary>
        /// Passes the caller's ServerParameter and the UNION statement to the base helper
        /// _FuehreSqlStatementAus.
        /// </summary>
        public IList<FiliUndMans> HoleFilialenUndMandanten(ServerParameter parameter)
        {
            return this._FuehreSqlStatementAus(parameter, this._SqlSelectFilialenUndMandanten);
        }

        #region IDatenMapper Members

        public override FiliUndMans ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column types follow the query: adre_typ is converted to TINYINT in SQL so that it
            // can be read as byte.
            return new FiliUndMans
            {
                fili_mandant = _ErmittleWert<byte>(datensatz, "fili_mandant"),
                fili_key_fili = _ErmittleWert<int>(datensatz, "fili_key_fili"),
                fili_fili = _ErmittleWert<decimal>(datensatz, "fili_fili"),
                fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz"),
                adre_typ = _ErmittleWert<byte>(datensatz, "adre_typ")
            };
        }

        /// <summary>
        /// Nothing is generated here; the queries come from _DefiniereZusaetzlicheSqlStatements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // keine
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(FiliUndMans element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(FiliUndMans element)
        {
            throw new NotSupportedException();
        }

        protected override void _PruefeSchluesselFelder(FiliUndMans element)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
