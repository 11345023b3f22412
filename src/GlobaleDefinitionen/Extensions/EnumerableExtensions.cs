using System;
using System.Collections.Generic;
using System.Linq;

namespace GlobaleDefinitionen.Extensions
{
    /// <summary>
    /// Erweiterungen für Auflistungen.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True, wenn die Auflistung nicht null ist und Elemente enthält.
        /// </summary>
        public static bool HatElemente<T>(this IEnumerable<T> elemente)
        {
            return elemente != null && elemente.Any();
        }

        public static void Each<T>(this IEnumerable<T> elemente, Action<T> aktion)
        {
            foreach (T element in elemente)
            {
                aktion(element);
            }
        }

        /// <summary>
        /// True, wenn beide Listen null sind oder elementweise gleich.
        /// </summary>
        public static bool IstGleich<T>(this IList<T> liste, IList<T> andere)
        {
            if (ReferenceEquals(liste, andere))
            {
                return true;
            }
            return liste != null && andere != null && liste.SequenceEqual(andere);
        }

        public static void AddRange<T>(this IList<T> liste, IEnumerable<T> elemente)
        {
            foreach (T element in elemente)
            {
                liste.Add(element);
            }
        }
    }
}
