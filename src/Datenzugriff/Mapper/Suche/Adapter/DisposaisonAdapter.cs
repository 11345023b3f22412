/*
 * Reuses the SQL and column set of SaisSucheAdapter unchanged and only replaces the row mapping,
 * so season search results come back as DisposaisSuche objects.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class DisposaisonAdapter : SaisSucheAdapter
    {
        /// <summary>
        /// Reads the same six sais_ and jzkz_ columns as the base mapping; the inherited SELECT *
        /// over the join with dbo.jzkz supplies them.
        /// </summary>
        public override IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new DisposaisSuche();
            element.sais_key_saison = this.AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "sais_key_saison");
            element.sais_saison = this.AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "sais_saison");
            element.sais_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "sais_bez");
            element.sais_von = this.AbfragenAusfuehrer.ErmittleWert<System.DateTime>(datensatz, "sais_von");
            element.jzkz_jzkz = this.AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "jzkz_jzkz");
            element.jzkz_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "jzkz_bez");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }
    }
}
