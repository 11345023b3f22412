/*
 * Holds the article data of one sales entry line: article identity, size, stock, turnover and
 * dispo figures of one filial, plus the keys KeyAgru, KeyAaus, PosRef and KeyFili. The class is
 * not an IAbbildung itself; VerkaufsErfassung wraps it to carry a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Artikeldaten einer Zeile der Verkaufserfassung mit Bestand, Umsatz und Dispo der Filiale.
    /// </summary>
    public class VerkaufArtikeldaten
    {
        public int Identnr { get; set; }

        public string Modell { get; set; }

        /// <summary>
        /// LetzterWe and Liefertermin are not nullable, so a missing date shows as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LetzterWe { get; set; }

        public string Hersteller { get; set; }

        public string Handelsmarke { get; set; }

        public string Herstellerartnr { get; set; }

        public DateTime Liefertermin { get; set; }

        public decimal Bestand { get; set; }

        public decimal Umsatz { get; set; }

        public decimal Dispo { get; set; }

        public string Groesse { get; set; }

        public int KeyAgru { get; set; }

        public byte KeyAaus { get; set; }

        public byte PosRef { get; set; }

        public int KeyFili { get; set; }

        public bool AttrOhneBestand { get; set; }
    }
}
