namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Teile einer Größeneingabe: Größengang und, falls angegeben, Größe.
    /// </summary>
    public class GroessengangBearbeiterErgebnis
    {
        public string grga { get; set; }

        public string groesse { get; set; }
    }
}
