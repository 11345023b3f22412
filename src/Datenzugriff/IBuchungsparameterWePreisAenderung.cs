/*
 * Extends IBuchungsparameter with a KeyAgru/KeyAaus pair, KeyWkop and a replaceable list of
 * concrete position objects.
 */
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterWePreisAenderung : IBuchungsparameter
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        int KeyWkop { get; set; }
        IList<BuchungsparameterWePreisAenderungPosition> Positionen { get; set; }
    }
}
