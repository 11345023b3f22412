/*
 * Adds nothing to SpAusfuehrerBasis beyond requiring that results implement IBuchungsergebnis and
 * have a public parameterless constructor; its three constructors pass nothing, a database access
 * or a query runner on to the base.
 */
namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Buchung über eine gespeicherte Prozedur, die keine Zeilen zurückgibt.
    /// </summary>
    public abstract class SpAusfuehrer<TParameter, TErgebnis> : SpAusfuehrerBasis<TParameter, TErgebnis>
        where TErgebnis : IBuchungsergebnis, new()
    {
        #region Konstruktoren

        protected SpAusfuehrer()
        {
        }

        protected SpAusfuehrer(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected SpAusfuehrer(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        #endregion
    }
}
