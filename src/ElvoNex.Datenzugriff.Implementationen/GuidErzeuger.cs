using System;

namespace ElvoNex.Datenzugriff.Implementationen
{
    /// <summary>
    /// Erzeugt bei jedem Aufruf eine neue Guid.
    /// </summary>
    public class GuidErzeuger : IGuidErzeuger
    {
        public Guid ErzeugeGuid()
        {
            return Guid.NewGuid();
        }
    }
}
