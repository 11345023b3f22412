namespace ElvoNex.Datenzugriff
{
    public class ExportKundenFilterMakroMapper : FilterMakroMapperBasis<GlobaleDefinitionen.ExportKundenFilterMakro>, IExportKundenFilterMakroMapper
    {
        /// <summary>
        /// holt den Name für die Ressource-Datei
        /// </summary>
        protected override string _Formular
        {
            get
            {
                // The returned text names the resource file, so it must match that file's name
                // exactly.
                return "ExportKundenFilter";
            }
        }
    }
}
