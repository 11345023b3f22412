namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Only the article keys are passed; no branch or date narrows the update.
    /// </summary>
    public interface IBuchungsparameterSwrPreislagenAktualisieren : IBuchungsparameter
    {
        /// <summary>
        /// Der SWR-Key von Bsyas.
        /// </summary>
        int KeyAgru { get; set; }
        /// <summary>
        /// Der SWR-Key von Bsyaa.
        /// </summary>
        byte KeyAaus { get; set; }
    }
}
