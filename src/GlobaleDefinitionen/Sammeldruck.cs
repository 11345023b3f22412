namespace GlobaleDefinitionen
{
    /// <summary>
    /// Der Sammeldruck der HomeControl.
    /// </summary>
    public class Sammeldruck : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
