/*
 * Variant of the voucher history mapper for databases that store customer short names encrypted.
 * It hands the key-open and key-close statements to the list processor. It passes every statement
 * through EncryptionMapperHelper after the base adjustment, and puts a decrypting expression in
 * place of the plain customer column.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinHistorieEncMapper : GutscheinHistorieMapper
    {
        /// <summary>
        /// Decrypts kund_kurz, casts it to char(30) and turns NULL, such as from an unmatched
        /// customer join, into an empty string.
        /// </summary>
        private const string _PlatzhalterKunde = "(ISNULL(CAST(DECRYPTBYKEY(kund1.kund_kurz) AS char(30)), ''))";
        
        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _ErzeugeListenVerarbeitung =
                () => new DatenEncMapperListenVerarbeitung<GutscheinHistorie>
                    {
                        Abfrage = Abfragen,
                        HoleAlleFuerFilter = _HoleAlleFuerFilter,
                        SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen,
                        SqlKeyClose = EncryptionMapperHelper.SqlKeyClose
                    };
            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            base._DefiniereGenerierteSqlStatements();
            // The base statements are built first; only select-all is then rebuilt, with this
            // expression filling its {0} customer slot.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterKunde);
        }
    }
}
