/*
 * Groups a Rabk header with lists of Rabm and Rabf entries, and exposes a read-only char
 * Zuordnung.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IRabatt
    {
        char Zuordnung { get; }
        Rabk Rabattkopf { get; set; }
        IList<Rabm> MengenRabatte { get; set; }
        IList<Rabf> FesteRabatte { get; set; }
    }
}
