/*
 * Tells which optional filter attributes have data for a mandant. One parameterised statement
 * counts the rows of each lookup table for @Mandant and returns a single row.
 * ErmittleVerfuegbareMerkmale runs it through the base mapper, and ErzeugeDatenObjektAus turns
 * each count into a flag that is true when the count is above zero. Farbe, Warengruppe,
 * Hersteller, Filiale, Saison and Jahreszeit are set true without any count. The mapper only
 * reads: it defines no generated statements and checks no key fields.
 */
using GlobaleDefinitionen;
using System;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class FilterMerkmaleMapper : DatenMapper<FilterMerkmale>, IFilterMerkmaleMapper
    {
        #region Felder
        /// <summary>
        /// A SELECT of scalar subqueries with no FROM yields exactly one row, even when every table
        /// is empty and all counts are 0. ISNULL leaves no NULL, so COUNT counts every matching
        /// row. The five kube counts split customer properties by kube_StatusKE 1 to 5. The column
        /// aliases must match the names read in ErzeugeDatenObjektAus.
        /// </summary>
        private const string _SqlSelect = @"
SELECT absatz = (SELECT COUNT(ISNULL(absa_mandant, 0)) FROM dbo.absa WHERE absa_mandant = @Mandant),
       erlebnis = (SELECT COUNT(ISNULL(erle_mandant, 0)) FROM dbo.erle WHERE erle_mandant = @Mandant),
       form = (SELECT COUNT(ISNULL(form_mandant, 0)) FROM dbo.form WHERE form_mandant = @Mandant),
       material = (SELECT COUNT(ISNULL(matr_mandant, 0)) AS material FROM dbo.matr WHERE matr_mandant = @Mandant),
       risiko = (SELECT COUNT(ISNULL(risi_mandant, 0)) FROM dbo.risi WHERE risi_mandant = @Mandant),
       sohle = (SELECT COUNT(ISNULL(sohl_mandant, 0)) FROM dbo.sohl WHERE sohl_mandant = @Mandant),
       weite = (SELECT COUNT(ISNULL(weit_mandant, 0)) FROM dbo.weit WHERE weit_mandant = @Mandant),
       handelsmarke = (SELECT COUNT(ISNULL(trmk_mandant, 0)) FROM dbo.trmk WHERE trmk_mandant = @Mandant),
       futter = (SELECT COUNT(ISNULL(futt_mandant, 0)) FROM dbo.futt WHERE futt_mandant = @Mandant),
       aktion = (SELECT COUNT(ISNULL(akti_mandant, 0)) FROM dbo.akti WHERE akti_mandant = @Mandant),
       geschlecht = (SELECT COUNT(ISNULL(ages_mandant, 0)) FROM dbo.ages WHERE ages_mandant = @Mandant),
       reduzierung = (SELECT COUNT(ISNULL(redu_mandant, 0)) FROM dbo.redu WHERE redu_mandant = @Mandant),
       aktionsgrund = (SELECT COUNT(ISNULL(acod_mandant, 0)) FROM dbo.acod WHERE acod_mandant = @Mandant),
       eigenschaft1 = (SELECT COUNT(ISNULL(kube_mandant, 0)) FROM dbo.kube WHERE kube_mandant = @Mandant AND kube_StatusKE = 1),
       eigenschaft2 = (SELECT COUNT(ISNULL(kube_mandant, 0)) FROM dbo.kube WHERE kube_mandant = @Mandant AND kube_StatusKE = 2),
       eigenschaft3 = (SELECT COUNT(ISNULL(kube_mandant, 0)) FROM dbo.kube WHERE kube_mandant = @Mandant AND kube_StatusKE = 3),
       eigenschaft4 = (SELECT COUNT(ISNULL(kube_mandant, 0)) FROM dbo.kube WHERE kube_mandant = @Mandant AND kube_StatusKE = 4),
       eigenschaft5 = (SELECT COUNT(ISNULL(kube_mandant, 0)) FROM dbo.kube WHERE kube_mandant = @Mandant AND kube_StatusKE = 5)
";
        #endregion

        #region Methoden
        #region IFilterMerkmaleMapper
        public FilterMerkmale ErmittleVerfuegbareMerkmale(ServerParameter parameter)
        {
            // Takes the first object built from the result. If none is built, FirstOrDefault gives
            // the default for FilterMerkmale.
            return _FuehreSqlStatementAus(parameter, _SqlSelect).FirstOrDefault();
        }
        #endregion
        /// <summary>
        /// Example: 3 absa rows for the mandant give absatz 3 and Absatz true. No kube rows with
        /// status 2 give eigenschaft2 0 and Kundeneigenschaft2 false.
        /// </summary>
        public override FilterMerkmale ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new FilterMerkmale()
                   {
                       Farbe = true, 
                       Warengruppe = true, 
                       Hersteller = true, 
                       Filiale = true,
                       Saison = true, 
                       Jahreszeit = true, 
                       Absatz = _ErmittleWert<int>(datensatz, "absatz") > 0,
                       Erlebnis = _ErmittleWert<int>(datensatz, "erlebnis") > 0,
                       Form = _ErmittleWert<int>(datensatz, "form") > 0,
                       Material = _ErmittleWert<int>(datensatz, "material") > 0,
                       Risiko = _ErmittleWert<int>(datensatz, "risiko") > 0,
                       Sohle = _ErmittleWert<int>(datensatz, "sohle") > 0,
                       Weite = _ErmittleWert<int>(datensatz, "weite") > 0,
                       Handelsmarke = _ErmittleWert<int>(datensatz, "handelsmarke") > 0,
                       Futter = _ErmittleWert<int>(datensatz, "futter") > 0,
                       Aktion = _ErmittleWert<int>(datensatz, "aktion") > 0,
                       Reduzierung = _ErmittleWert<int>(datensatz, "reduzierung") > 0,
                       Geschlecht = _ErmittleWert<int>(datensatz, "geschlecht") > 0,
                       Aktionsgrund = _ErmittleWert<int>(datensatz, "aktionsgrund") > 0,
                       Kundeneigenschaft1 = _ErmittleWert<int>(datensatz, "eigenschaft1") > 0,
                       Kundeneigenschaft2 = _ErmittleWert<int>(datensatz, "eigenschaft2") > 0,
                       Kundeneigenschaft3 = _ErmittleWert<int>(datensatz, "eigenschaft3") > 0,
                       Kundeneigenschaft4 = _ErmittleWert<int>(datensatz, "eigenschaft4") > 0,
                       Kundeneigenschaft5 = _ErmittleWert<int>(datensatz, "eigenschaft5") > 0
                   };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // diese Klasse generiert keinen Sql-String. Das Merkmal wird mit nur einem Statement ermittelt.
        }

        protected override void _PruefeSchluesselFelder(FilterMerkmale element)
        {
            // diese Klasse speichert keine Datenident-obekte
        }
        #endregion
    }
}
