/*
 * Factory for backend basis services that knows only IAbfragenAusfuehrer, for which it returns a
 * new AbfragenAusfuehrer per call. Any other type argument throws NotSupportedException naming the
 * type.
 */
using ElvoNex.Datenzugriff;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Erzeugt die Basisdienste des Backends.
    /// </summary>
    public static class DatenMapperFabrikBackendBasis
    {
        public static TF Erzeuge<TF>()
        {
            if (typeof(TF) == typeof(IAbfragenAusfuehrer))
            {
                return (TF)(object)new AbfragenAusfuehrer();
            }
            throw new System.NotSupportedException(typeof(TF).FullName);
        }
    }
}
