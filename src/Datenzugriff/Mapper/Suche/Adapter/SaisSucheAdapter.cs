/*
 * Searches seasons in dbo.sais, joined to dbo.jzkz, for one Mandant. The query first checks
 * whether the database has the function FRD_Bestimme_Schluessel_der_Saisons_im_Suchbereich. When
 * it does, results are limited to the season keys it returns; otherwise all matching seasons
 * qualify. ErzeugeDatenObjektAus is virtual so that derived adapters such as DisposaisonAdapter
 * can return another type from the same rows.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SaisSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Eigenschaften

        public IAbfragenAusfuehrer AbfragenAusfuehrer
        {
            get;
            set;
        }

        #endregion

        #region IIAbbildungSucheAdapter-Member

        public string SqlSelectSuchergebnis()
        {
            // The sysobjects test accepts a scalar, inline or table-valued function (xtype FN, IF,
            // TF), so the first branch runs only where that function exists. Both branches use the
            // inner join, so a season without a matching jzkz row is dropped. sais_saison is
            // converted to text for LIKE, so "2%" matches season 21. {0} appears twice and both
            // get the same limit.
            return @"
IF EXISTS (SELECT * FROM dbo.sysobjects WHERE ID = object_id(N'[dbo].[FRD_Bestimme_Schluessel_der_Saisons_im_Suchbereich]') and xtype in (N'FN', N'IF', N'TF'))
SELECT TOP {0} * FROM dbo.sais
INNER JOIN dbo.jzkz ON sais_mandant = jzkz_mandant AND sais_jzkz = jzkz_jzkz
 WHERE sais_mandant = @Mandant
   AND sais_key_saison IN (SELECT KeySais FROM FRD_Bestimme_Schluessel_der_Saisons_im_Suchbereich())
   AND (CONVERT(VARCHAR, sais_saison) LIKE @SuchText OR sais_bez LIKE @SuchText) ORDER BY sais_key_saison
ELSE
SELECT TOP {0} * FROM dbo.sais
INNER JOIN dbo.jzkz ON sais_mandant = jzkz_mandant AND sais_jzkz = jzkz_jzkz
 WHERE sais_mandant = @Mandant
   AND (CONVERT(VARCHAR, sais_saison) LIKE @SuchText OR sais_bez LIKE @SuchText) ORDER BY sais_key_saison
";
        }

        /// <summary>
        /// Reads season and jzkz columns supplied by the SELECT * over the join; overriding classes
        /// rely on the same column set.
        /// </summary>
        public virtual IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new SaisSuche();
            element.sais_key_saison = this.AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "sais_key_saison");
            element.sais_saison = this.AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "sais_saison");
            element.sais_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "sais_bez");
            element.sais_von = this.AbfragenAusfuehrer.ErmittleWert<System.DateTime>(datensatz, "sais_von");
            element.jzkz_jzkz = this.AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "jzkz_jzkz");
            element.jzkz_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "jzkz_bez");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
