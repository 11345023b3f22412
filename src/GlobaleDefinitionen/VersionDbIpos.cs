namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Version der IPOS-Datenbank (Tabelle versionDBIPOS).
    /// </summary>
    public class VersionDbIpos
    {
        public short versiondbipos_Hauptversion { get; set; }

        public short versiondbipos_Unterversion { get; set; }

        public short versiondbipos_Buildnummer { get; set; }

        public short versiondbipos_Revision { get; set; }
    }
}
