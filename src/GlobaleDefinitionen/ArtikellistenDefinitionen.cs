using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltendefinitionen der Artikelliste, nach Listenreferenz.
    /// </summary>
    public class ArtikellistenDefinitionen : Dictionary<int, ListenDefinition>
    {
    }
}
