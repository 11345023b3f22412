/*
 * Reads report jobs from dbo.djbv for one mandant into MehrfachauswahlReports objects. The jobs
 * are joined to dbo.benu to get a readable user label. Only the select-all statement is defined
 * here. A <<PlatzhalterWhere>> marker follows the mandant condition in the WHERE clause.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MehrfachauswahlReportsMapper : DatenMapper<MehrfachauswahlReports>, IMehrfachauswahlReportsMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The join is inner, so jobs whose djbv_userid has no benu row are not returned.
            // Benutzer joins the id and login with a space, e.g. id 42 and login "mm" give "42
            // mm".
            _SqlSelectAlle = @"
SELECT 
        djbv_mandant, 
        djbv_key_djbv,
        djbv_userid,
        djbv_status,
        djbv_eing_filterkriterien,
        djbv_ausg_filterkriterien,
        djbv_parameter,
        djbv_herkunft,
        djbv_report_typ,
        djbv_report_dateiname,
        djbv_preview_dateiname,
        djbv_anlagedatum,
        djbv_meldung,
        CONVERT(VARCHAR(3), benu_userid) + ' ' + benu_login AS Benutzer
FROM    dbo.djbv
JOIN    dbo.benu ON benu_userid = djbv_userid
WHERE   djbv_mandant = @Mandant
<<PlatzhalterWhere>>
";
        }

        /// <summary>
        /// Each column is read as the type it is assigned to: byte for mandant and status, int for
        /// the job key, short for the user id. Objects are marked Unveraendert because they match
        /// the stored row as it was just read.
        /// </summary>
        public override MehrfachauswahlReports ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new MehrfachauswahlReports { Mandant = _ErmittleWert<byte>(datensatz, "djbv_mandant"), 
                                                JobKey = _ErmittleWert<Int32>(datensatz, "djbv_key_djbv"), 
                                                Benutzer = _ErmittleWert<string>(datensatz, "Benutzer"),
                                                AnlageUserId = _ErmittleWert<short>(datensatz, "djbv_userid"), 
                                                StatusNr = _ErmittleWert<byte>(datensatz, "djbv_status"),
                                                EingFilterkriterien = _ErmittleWert<string>(datensatz, "djbv_eing_filterkriterien"),
                                                AusgFilterkriterien = _ErmittleWert<string>(datensatz, "djbv_ausg_filterkriterien"),
                                                FilterParameterString = _ErmittleWert<string>(datensatz, "djbv_parameter"),
                                                Herkunft = _ErmittleWert<string>(datensatz, "djbv_herkunft"),
                                                ReportTyp = _ErmittleWert<string>(datensatz, "djbv_report_typ"),
                                                ReportDatei = _ErmittleWert<string>(datensatz, "djbv_report_dateiname"),
                                                PreviewDatei = _ErmittleWert<string>(datensatz, "djbv_preview_dateiname"),
                                                Anlagedatum = _ErmittleWert<DateTime>(datensatz, "djbv_anlagedatum"),
                                                Meldung = _ErmittleWert<string>(datensatz, "djbv_meldung"),
                                                Status = ElementStatus.Unveraendert
            };
        }
    }
}
