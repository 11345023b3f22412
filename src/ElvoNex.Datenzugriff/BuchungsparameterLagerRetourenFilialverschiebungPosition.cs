namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Eine Position einer Lagerretouren-Filialverschiebung.
    /// </summary>
    public class BuchungsparameterLagerRetourenFilialverschiebungPosition
    {
    }
}
