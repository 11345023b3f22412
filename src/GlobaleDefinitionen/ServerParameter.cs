namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Parameter des Aufrufers, mit denen jeder Datenzugriff ausgeführt wird.
    /// </summary>
    public class ServerParameter
    {
        public byte Mandant { get; set; }

        public short Editor { get; set; }

        public string UserId { get; set; }

        public string Sprache { get; set; }

        public bool IposVedes { get; set; }

        public bool IposNl { get; set; }
    }
}
