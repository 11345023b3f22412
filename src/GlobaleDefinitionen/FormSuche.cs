namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FormSucheAdapter).
    /// </summary>
    public class FormSuche : IAbbildung
    {
        public string form_form { get; set; }

        public string form_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
