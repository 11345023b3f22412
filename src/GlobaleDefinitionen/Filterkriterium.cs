using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Bedingung auf ein Tabellenfeld, oder mit <see cref="FilterListe"/> eine geklammerte Gruppe von Bedingungen.
    /// Bei <see cref="Operator.SelectIn"/> ist der Wert die fertige Werteliste der IN-Klausel.
    /// </summary>
    public class Filterkriterium
    {
        public string Tabellenfeld { get; set; }

        public Operator Operator { get; set; }

        public object Wert { get; set; }

        public Filtertyp Filtertyp { get; set; }

        public List<Filterkriterium> FilterListe { get; set; }

        public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, Operator vergleich, string tabellenfeld, object wert)
        {
            return new Filterkriterium { Filtertyp = filtertyp, Operator = vergleich, Tabellenfeld = tabellenfeld, Wert = wert };
        }
    }
}
