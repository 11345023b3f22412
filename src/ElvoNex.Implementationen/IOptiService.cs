using GlobaleDefinitionen;

namespace ElvoNex.Implementationen
{
    /// <summary>
    /// Liest die Optionen (Tabelle opti) des Mandanten.
    /// </summary>
    public interface IOptiService
    {
        bool HoleBoolWertMitDefault(ServerParameter serverParameter, int option, bool vorgabe);
    }
}
