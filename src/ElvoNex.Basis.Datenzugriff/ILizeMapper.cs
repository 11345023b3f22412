using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Basis.Datenzugriff
{
    /// <summary>
    /// Liest die Lizenz des Mandanten (Tabelle lize).
    /// </summary>
    public interface ILizeMapper : IDatenMapper<Lize>
    {
    }
}
