/*
 * Mirrors one row of table versionipos: three short version parts, the version date and edit data,
 * plus a Version string and a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle versionipos.
    /// </summary>
    public class Versionipos : IAbbildung
    {
        public short versionipos_hauptversion { get; set; }

        public short versionipos_unterversion { get; set; }

        public short versionipos_revision { get; set; }

        public short versionipos_editor { get; set; }

        public DateTime versionipos_editdat { get; set; }

        public DateTime versionipos_versionsdatum { get; set; }

        /// <summary>
        /// Nothing here builds this string from the numeric parts; it is set on its own.
        /// </summary>
        public string Version { get; set; }

        public ElementStatus Status { get; set; }
    }
}
