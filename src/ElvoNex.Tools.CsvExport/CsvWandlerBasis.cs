/*
 * Wandle passes each source object straight to the subclass's _Wandle and returns its result.
 */
namespace ElvoNex.Tools.CsvExport
{
    public abstract class CsvWandlerBasis<TQ, TZ> : ICsvWandler<TQ, TZ>
    {
        public TZ Wandle(TQ quelle)
        {
            return _Wandle(quelle);
        }

        protected abstract TZ _Wandle(TQ export);
    }
}
