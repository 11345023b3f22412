using System;
using System.Collections.Generic;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// KeyLief, KeyHerst, KeySaison and KeyVert are nullable and may be left unset. Liefertermin
    /// and Buchungsdatum are not nullable, so an unassigned one holds default(DateTime) rather than
    /// null.
    /// </summary>
    public interface IBuchungsparameterDispoPlus : IBuchungsparameter
    {
        /// <summary>Gibt die Agru an für die der Dispo Plus Eintrag erstellt werden.</summary>
        int KeyAgru { get; set; }
        /// <summary>Gibt die Aaus an für die der Dispo Plus Eintrag erstellt werden.</summary>
        byte KeyAaus { get; set; }
        /// <summary>
        /// Lieferantenkey.
        /// </summary>
        int? KeyLief { get; set; }
        /// <summary>
        /// Liefertermin.
        /// </summary>
        DateTime Liefertermin { get; set; }
        /// <summary>
        /// Bestellnummer.
        /// </summary>
        int Bestellnummer { get; set; }
        /// <summary>
        /// Laufende Nummer.
        /// </summary>
        short LfdNr { get; set; }
        /// <summary>
        /// Warengruppe.
        /// </summary>
        string KeyWgru { get; set; }
        /// <summary>
        /// Farbe.
        /// </summary>
        string KeyFarbe { get; set; }
        /// <summary>
        /// Hersteller.
        /// </summary>
        int? KeyHerst { get; set; }
        /// <summary>
        /// Saison.
        /// </summary>
        int? KeySaison { get; set; }
        /// <summary>
        /// Lieferschein.
        /// </summary>
        byte Lieferschein { get; set; }
        /// <summary>
        /// Währung.
        /// </summary>
        string Waehrung { get; set; }
        /// <summary>
        /// Gibt an ob es sich um einen Kurs aus der Saison handelt oder um einen aktuellen kurs.
        /// </summary>
        bool Saisonkurs { get; set; }
        /// <summary>
        /// Buchungsdatum.
        /// </summary>
        DateTime Buchungsdatum { get; set; }
        /// <summary>Gibt an ob die Busines Regeln für den Laptop Import eingehalten werden müssen.</summary>
        bool Laptopimport { get; set; }
        /// <summary>
        /// Der Katalognummer.
        /// </summary>
        string Katalognummer { get; set; }

        /// <summary>
        /// Branch and quantity sit on the positions, so one call can cover several branches for the
        /// same article and order.
        /// </summary>
        IList<IBuchungsparameterDispoPlusPosition> Positionen { get; set; }
        /// <summary>
        /// Vertreterkey des Lieferanten.
        /// </summary>
        int? KeyVert { get; set; }
    }
}
