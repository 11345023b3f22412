/*
 * Holds the input for the SWR_ErzeugeFedas_GG executor: two strings (FedasGg, FedasRefGg), a
 * Herkunft byte, plus Mandant and Editor.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterSwrErzeugeFedasGg : IBuchungsparameterSwrErzeugeFedasGg
    {
        #region Öffentliche Properties

        public byte Mandant { get; set; }

        public short Editor { get; set; }

        public string FedasGg { get; set; }

        public string FedasRefGg { get; set; }

        public byte Herkunft { get; set; }

        #endregion Öffentliche Properties
    }
}
