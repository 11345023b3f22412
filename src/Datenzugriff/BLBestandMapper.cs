/*
 * Maps each row of a stock query to a BLBestand that holds four key columns and a stock quantity.
 * For each row it first builds the evaluation block with prefix "data_BLK_B_", passing the stored
 * options to the base helper, and keeps it in the BLWerteErmittler. It then copies that block's
 * Menge into Bestand.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BLBestandMapper :AuswertungsMapperBasis<BLBestand>
    {
        private readonly BLWerteErmittler _WerteErmittler;
        private IAuswertungsOptionen _AuswertungsOptionen;

        /// <summary>
        /// Creates its own AbfragenAusfuehrer; the second constructor takes one from the caller.
        /// </summary>
        public BLBestandMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
        {
            _WerteErmittler = new BLWerteErmittler();
            _AuswertungsOptionen = auswertungsOptionen;
        }

        public BLBestandMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
        {
            _WerteErmittler = new BLWerteErmittler();
            _AuswertungsOptionen = auswertungsOptionen;
        }

        protected override BLBestand _ErmittleDatenAusDemAktuellenDatensatz()
        {
            // Must run before the initializer below, which reads Menge from the block this call
            // stores; for example, data_BLK_B_Menge = 7 gives Bestand 7.
            _ErmittleAuswertungsdaten();
            var eintrag = new BLBestand
            {
                data_key_agru = _ErmittleWertAus<int>("data_key_agru"),
                data_key_aaus = _ErmittleWertAus<byte>("data_key_aaus"),
                data_key_fili = _ErmittleWertAus<int>("data_key_fili"),
                fili_fili = _ErmittleWertAus<decimal>("fili_fili"),
                Bestand = _WerteErmittler.Bestand.Menge
            };
            return eintrag;
        }

        private void _ErmittleAuswertungsdaten()
        {
            _WerteErmittler.Bestand = _ErmittleAuswertungsdaten("data_BLK_B_", AuswertungsvorgangTyp.WertEKBestandAusKalkulation, _AuswertungsOptionen);
        }
    }
}
