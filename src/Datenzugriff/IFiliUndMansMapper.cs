/*
 * Extends IDatenMapper for FiliUndMans with one list read that takes only server parameters.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFiliUndMansMapper : IDatenMapper<FiliUndMans>
    {
        IList<FiliUndMans> HoleFilialenUndMandanten(ServerParameter parameter);
    }
}
