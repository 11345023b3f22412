namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Datenobjekt, das ein Mapper liest und schreibt.
    /// </summary>
    public interface IAbbildung
    {
        ElementStatus Status { get; set; }
    }
}
