/*
 * Provides the mkto search, whose SQL contains a filter placeholder that is replaced by the
 * _Filter text, and maps each result row to an MktoSuche. Subclasses set _Filter in their
 * constructors to narrow the search by connection type.
 */
using System;
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MktoSucheAdapter : IIAbbildungSucheAdapter
    {
        protected string _Filter;

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            var protoSql = @"SELECT TOP {0} mkto_key_mkto, mkto_mkto, mkto_bez, mkto_name FROM dbo.mkto WHERE mkto_mandant = @Mandant<<FilterPlatzhalter>> AND (mkto_bez LIKE @SuchText OR mkto_mkto LIKE @SuchText OR mkto_name LIKE @SuchText) ORDER BY mkto.mkto_mkto";

            // For example, the filter " AND x = 1" yields "@Mandant AND x = 1 AND (...". A null
            // filter becomes empty text, so the placeholder never reaches the database.
            return protoSql.Replace("<<FilterPlatzhalter>>", _Filter ?? string.Empty);
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new MktoSuche();

            s.mkto_key_mkto = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "mkto_key_mkto");
            s.mkto_mkto = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "mkto_mkto");
            s.mkto_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "mkto_bez");
            s.mkto_name = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "mkto_name");
            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
