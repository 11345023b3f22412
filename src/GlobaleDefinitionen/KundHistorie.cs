/*
 * Holds one sale from a customer's history as plain settable properties, with no logic. Several
 * number fields have a text field beside them, such as FilialNr with Filiale and VerkaeuferNr with
 * Verkaeufer, and nothing here keeps each pair in step.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Verkauf an einen Kunden aus seiner Kundenstatistik.
    /// </summary>
    public class KundHistorie : IAbbildung
    {
        public string Kundennr { get; set; }

        public string Kunde { get; set; }

        public DateTime Verkaufsdatum { get; set; }

        public string Artikelnr { get; set; }

        public string Groesse { get; set; }

        public string Weite { get; set; }

        public string Modell { get; set; }

        public string Handelsmarke { get; set; }

        public string Lieferant { get; set; }

        public int Menge { get; set; }

        /// <summary>
        /// VkSoll, VkAkt and VkIst are three independent decimals; nothing in this class computes
        /// one from another.
        /// </summary>
        public decimal VkSoll { get; set; }

        public decimal VkAkt { get; set; }

        public decimal VkIst { get; set; }

        public int FilialNr { get; set; }

        public string Filiale { get; set; }

        public int VerkaeuferNr { get; set; }

        public string Verkaeufer { get; set; }

        public int Buchart { get; set; }

        public string Herstellerartnr { get; set; }

        public ElementStatus Status { get; set; }
    }
}
