namespace GlobaleDefinitionen.Abbildungen
{
    /// <summary>
    /// Die Rabattkalkulation einer Einkaufskondition.
    /// </summary>
    public class ErweiterteRabattParameter
    {
    }
}
