/*
 * Finds product classification entries whose name, on any of the four levels FKAT, FERL, FHPT or
 * FUNT, contains the search text. It joins the three parent levels to each FUNT row on their
 * compound keys and returns one FedasAutoCompleteTextBox per matching row. The results are sorted
 * from the top level down.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ElvoNex.Datenzugriff
{
    public class FedasAutoCompleteMapper
    {
        public IList<FedasAutoCompleteTextBox> Laden(ServerParameter serverParameter, string suchString)
        {
            // Wrapping the text in % makes LIKE match it anywhere in a name. A null suchString
            // concatenates as empty, giving "%%", which matches every non-null name.
            SqlParameter param = new SqlParameter() { ParameterName = "@FP0", Value ="%"+suchString+"%"};
            const string _Befehl =
                @"SELECT FUNT.funt_funt AS Funt, FUNT.funt_fhpt AS Fhpt, FUNT.funt_ferl AS Ferl, FUNT.funt_fkat AS Fkat, FHPT.fhpt_Bez AS FhptBez, FERL.ferl_Bez AS FerlBez, FKAT.fkat_Bez AS FkatBez, FUNT.funt_Bez AS FuntBez
FROM FUNT INNER JOIN
    FHPT ON FHPT.fhpt_fhpt = FUNT.funt_fhpt AND FHPT.fhpt_ferl = FUNT.funt_ferl AND FHPT.fhpt_fkat = FUNT.funt_fkat INNER JOIN
    FERL ON FERL.ferl_ferl = FUNT.funt_ferl AND FERL.ferl_fkat = FUNT.funt_fkat INNER JOIN
    FKAT ON FKAT.fkat_fkat = FUNT.funt_fkat
WHERE (FHPT.fhpt_Bez LIKE @FP0) OR
    (FERL.ferl_Bez LIKE @FP0) OR
    (FKAT.fkat_Bez LIKE @FP0) OR
    (FUNT.funt_Bez LIKE @FP0)
ORDER BY FUNT.funt_fkat, FUNT.funt_ferl, FUNT.funt_fhpt, FUNT.funt_funt";
            // The column aliases such as Funt and FhptBez name the result columns handed to
            // ErmittleObjektAusStatement.
            return new AbfragenAusfuehrer().ErmittleObjektAusStatement<FedasAutoCompleteTextBox>(serverParameter, _Befehl, new[] { param });
        }
    }
}
