using System;

namespace ElvoNex.Datenzugriff.Implementationen
{
    /// <summary>
    /// Erzeugt eindeutige Schlüssel.
    /// </summary>
    public interface IGuidErzeuger
    {
        Guid ErzeugeGuid();
    }
}
