/*
 * Stores one kube row: a decimal kube_kube, a status byte, the mandant, a description and the
 * editor stamps; values are held as read.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kube.
    /// </summary>
    public class Kube : IAbbildung
    {
        public decimal kube_kube { get; set; }

        public byte kube_statuske { get; set; }

        public byte kube_mandant { get; set; }

        public string kube_bez { get; set; }

        public short kube_editor { get; set; }

        public DateTime kube_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
