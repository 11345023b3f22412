namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die unter einer Bezeichnung gespeicherten Einstellungen eines Filters.
    /// </summary>
    public interface IFilterMakro
    {
        string MakroBezeichnung { get; set; }
    }
}
