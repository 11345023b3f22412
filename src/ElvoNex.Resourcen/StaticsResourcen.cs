namespace ElvoNex.Resourcen
{
    /// <summary>
    /// Die Texte der Anwendung in deutscher Sprache.
    /// </summary>
    public static class StaticsResourcen
    {
        private static readonly WinWaResourcenManager _Resourcen = WinWaResourcenManager.ErstelleResourcenManager("DE");

        public static WinWaResourcenManager Resourcen
        {
            get { return _Resourcen; }
        }
    }
}
