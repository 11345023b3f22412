using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltendefinitionen der Bilderliste, nach Listenreferenz.
    /// </summary>
    public class BLDefinitionen : Dictionary<int, ListenDefinition>
    {
    }
}
