/*
 * Receipt search that runs every statement with the symmetric key open, at two levels. List
 * processing built through the replaced factory delegate gets the open and close SQL. Each
 * statement the base executes passes through _PasseStatementAn, which wraps the base's result.
 */
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Belegsuche in der verschlüsselten Datenbank: jedes Statement läuft bei geöffnetem Schlüssel.
    /// </summary>
    public class BelegSucheEncMapper : BelegSucheMapper
    {
        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _ErzeugeListenVerarbeitung = () => new DatenEncMapperListenVerarbeitung<BelegSuche>
            {
                Abfrage = Abfragen,
                HoleAlleFuerFilter = _HoleAlleFuerFilter,
                SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen,
                SqlKeyClose = EncryptionMapperHelper.SqlKeyClose
            };
            // The delegate is set before the base call. _Initialisiere, run by each public
            // operation, builds list processing from it, reading Abfragen at that moment.
            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            return EncryptionMapperHelper.PasseStatementAn(base._PasseStatementAn(statement));
        }
    }
}
