/*
 * Turns a tree of Filterkriterium entries into a parenthesised SQL condition and a name-to-value
 * parameter map. Wandle stores @Mandant and walks the list recursively: entries with a FilterListe
 * become nested groups, and the others become single comparisons. Each comparison that carries a
 * value takes the next @FPn name from an instance counter. Neither the counter nor the dictionary
 * is reset by Wandle, so a second call on the same instance goes on numbering and keeps the
 * earlier entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Wandelt Filterkriterien in die WHERE-Bedingung eines Statements und ihre Parameter (@FP1, @FP2, …).
    /// </summary>
    public class FilterWandler
    {
        private readonly Dictionary<string, object> _Parameterliste = new Dictionary<string, object>();
        private int _Parameternummer;

        /// <summary>
        /// Die Parameter der Bedingung, dazu @Mandant.
        /// </summary>
        public Dictionary<string, object> Parameterliste
        {
            get { return _Parameterliste; }
        }

        /// <summary>
        /// Die geklammerte Bedingung ohne führendes AND; leer ohne Filterkriterien.
        /// </summary>
        public string WhereStatement { get; private set; }

        public void Wandle(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _Parameterliste["@Mandant"] = serverParameter.Mandant;
            // A null list gives an empty condition, and the top level joins its entries with AND
            // unless an entry states otherwise.
            string bedingung = filterkriterien == null ? string.Empty : _WandleListe(filterkriterien, "AND");
            WhereStatement = bedingung.Length == 0 ? string.Empty : "(" + bedingung + ")";
        }

        private string _WandleListe(IEnumerable<Filterkriterium> filterkriterien, string verknuepfungDerListe)
        {
            var bedingung = new StringBuilder();
            // Null entries are skipped, and so are parts that come out empty, such as a group with
            // no usable children, so no connector is left dangling.
            foreach (Filterkriterium kriterium in filterkriterien.Where(k => k != null))
            {
                string teil = kriterium.FilterListe != null
                    ? _WandleGruppe(kriterium)
                    : _WandleKriterium(kriterium);
                if (teil.Length == 0)
                {
                    continue;
                }
                if (bedingung.Length > 0)
                {
                    // The connector comes from the Filtertyp of the entry it precedes, and the
                    // first entry's type only decides the extra brackets. Example: A(Und), B(Oder)
                    // and C with another type give "A OR B AND C".
                    bedingung.Append(' ').Append(_VerknuepfungVon(kriterium.Filtertyp, verknuepfungDerListe)).Append(' ');
                }
                // For a group, AndMitKlammer adds a second pair of parentheses around those that
                // _WandleGruppe already adds.
                bedingung.Append(kriterium.Filtertyp == Filtertyp.AndMitKlammer ? "(" + teil + ")" : teil);
            }
            return bedingung.ToString();
        }

        private string _WandleGruppe(Filterkriterium gruppe)
        {
            // The group's own Filtertyp becomes the default connector of its children, so inside
            // an Oder group the children without a connector type are joined with OR.
            string innen = _WandleListe(gruppe.FilterListe, _VerknuepfungVon(gruppe.Filtertyp, "AND"));
            return innen.Length == 0 ? string.Empty : "(" + innen + ")";
        }

        private static string _VerknuepfungVon(Filtertyp filtertyp, string vorgabe)
        {
            switch (filtertyp)
            {
                case Filtertyp.Und:
                case Filtertyp.And:
                case Filtertyp.AndMitKlammer:
                    return "AND";
                case Filtertyp.Oder:
                case Filtertyp.ODER:
                    return "OR";
                default:
                    return vorgabe;
            }
        }

        private string _WandleKriterium(Filterkriterium kriterium)
        {
            string feld = kriterium.Tabellenfeld;
            switch (kriterium.Operator)
            {
                case Operator.IstNull:
                    // IS NULL ignores Wert and uses no parameter number.
                    return feld + " IS NULL";
                case Operator.SelectIn:
                    return feld + " IN (" + Convert.ToString(kriterium.Wert, CultureInfo.InvariantCulture) + ")";
                case Operator.Like:
                    // '~' is the escape character, so a '~' in the value makes the following % or
                    // _ match literally.
                    return feld + " LIKE " + _NeuerParameter(kriterium.Wert) + " ESCAPE '~'";
                case Operator.Ungleich:
                    return feld + " <> " + _NeuerParameter(kriterium.Wert);
                case Operator.GroesserAls:
                    return feld + " > " + _NeuerParameter(kriterium.Wert);
                case Operator.GroesserGleich:
                    return feld + " >= " + _NeuerParameter(kriterium.Wert);
                case Operator.KleinerGleich:
                    return feld + " <= " + _NeuerParameter(kriterium.Wert);
                // Every operator not listed above is turned into an equality comparison.
                default:
                    return feld + " = " + _NeuerParameter(kriterium.Wert);
            }
        }

        private string _NeuerParameter(object wert)
        {
            // The counter is raised before the name is built, so the first parameter is @FP1.
            _Parameternummer++;
            string name = "@FP" + _Parameternummer;
            _Parameterliste[name] = wert;
            return name;
        }
    }
}
