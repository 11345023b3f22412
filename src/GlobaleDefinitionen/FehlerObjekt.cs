/*
 * Collects error entries in a private list, filled by the constructors, by Add or from another
 * FehlerObjekt via AddRange. HatFehler reports whether there is any entry, and ToString joins the
 * entries one per line. The object also carries the key of the last inserted element, and AddRange
 * takes that key over from the merged object when it is set.
 */
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Sammelt die Fehlermeldungen einer Operation.
    /// </summary>
    public class FehlerObjekt
    {
        private readonly List<FehlerEintrag> _Fehlermeldungen = new List<FehlerEintrag>();

        /// <summary>
        /// Starts with no entries, so HatFehler returns false until something is added.
        /// </summary>
        public FehlerObjekt()
        {
        }

        public FehlerObjekt(string fehlermeldung)
            : this(fehlermeldung, null, FehlerNummer.Fehler)
        {
        }

        public FehlerObjekt(string fehlermeldung, string zusatz, FehlerNummer nummer)
        {
            _Fehlermeldungen.Add(new FehlerEintrag(fehlermeldung, zusatz, nummer));
        }

        /// <summary>
        /// Der Schlüssel des zuletzt eingefügten Elements.
        /// </summary>
        public string EingefuegterSchluessel { get; set; }

        public IEnumerable<FehlerEintrag> Fehlermeldungen
        {
            get { return _Fehlermeldungen; }
        }

        public bool HatFehler()
        {
            return _Fehlermeldungen.Count > 0;
        }

        public void Add(string fehlermeldung, string zusatz = null)
        {
            _Fehlermeldungen.Add(new FehlerEintrag(fehlermeldung, zusatz, FehlerNummer.Fehler));
        }

        public void AddRange(FehlerObjekt fehler)
        {
            if (fehler == null)
            {
                return;
            }
            _Fehlermeldungen.AddRange(fehler._Fehlermeldungen);
            // Keeps the current key when the merged object has none, and a key that is set
            // overwrites it.
            EingefuegterSchluessel = fehler.EingefuegterSchluessel ?? EingefuegterSchluessel;
        }

        public override string ToString()
        {
            // The Zusatz is appended in parentheses only when it is not null or empty, e.g. "X"
            // with Zusatz "Y" gives "X (Y)", while "X" alone gives "X".
            return string.Join(System.Environment.NewLine,
                _Fehlermeldungen.Select(f => string.IsNullOrEmpty(f.Zusatz) ? f.Fehlermeldung : f.Fehlermeldung + " (" + f.Zusatz + ")"));
        }
    }
}
