/*
 * Variant of the voucher mapper for customer short names stored encrypted. The select statement
 * wraps both customer name columns in DECRYPTBYKEY, and list processing is wired to the helper's
 * key-open and key-close SQL. Every SQL statement also passes through the helper's adjustment
 * after the base adjustment.
 */
using GlobaleDefinitionen;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// EncryptionMapper für Gutscheine, die man unter IPOS in den Stammdaten verwalten kann.
    /// </summary>
    public class GutscheinEncMapper : GutscheinMapper
    {
        /// <summary>
        /// ISNULL turns a customer that is missing from the left join into an empty string. The
        /// cast to char(30) yields fixed-width text.
        /// </summary>
        private const string _PlatzhalterVerkauftAn = "(ISNULL(CAST(DECRYPTBYKEY(kund1.kund_kurz) AS char(30)), ''))";
        private const string _PlatzhalterEingeloestVon = "(ISNULL(CAST(DECRYPTBYKEY(kund2.kund_kurz) AS char(30)), ''))";

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // Replaces the list-processing factory with one that carries the key-open and
            // key-close statements next to the query. It is assigned before the base
            // initialisation runs.
            _ErzeugeListenVerarbeitung = () =>
            {
                // Abfrage mit konkretem Typ für IPOS
                return new DatenEncMapperListenVerarbeitung<Gutschein>
                {
                    Abfrage = Abfragen,
                    HoleAlleFuerFilter = _HoleAlleFuerFilter,
                    SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen,
                    SqlKeyClose = EncryptionMapperHelper.SqlKeyClose
                };
            };

            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            // The base adjustment runs first; the encryption helper then works on its result.
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            base._DefiniereGenerierteSqlStatements();
            // Rebuilds the select after the base version, swapping the plain customer columns for
            // the decrypting expressions.
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterVerkauftAn, _PlatzhalterEingeloestVon);
        }
    }
}
