/*
 * Runs the receipt line search against the encrypted database. Its list processing is built as an
 * encrypted variant that is given the statements to open and close the key, and each statement
 * passes first through the base adjustment and then through the encryption helper. The search
 * statement and the mapping of rows come unchanged from KabpSucheMapper.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Suche der Kassenbonpositionen in der verschlüsselten Datenbank: jedes Statement läuft bei geöffnetem Schlüssel.
    /// </summary>
    public class KabpSucheEncMapper : KabpSucheMapper
    {
        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _ErzeugeListenVerarbeitung = () => new DatenEncMapperListenVerarbeitung<KabpSuche>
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
            // The base adjustment runs first; the encryption helper rewrites its result.
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }
    }
}
