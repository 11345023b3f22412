/*
 * Factory interface whose single method supplies an IKalkulationsBerechner to callers.
 */
namespace GlobaleDefinitionen.Interfaces
{
    public interface IKalkulationsBerechnerFabrik
    {
        IKalkulationsBerechner ErzeugeKalkulationsBerechner();
    }
}
