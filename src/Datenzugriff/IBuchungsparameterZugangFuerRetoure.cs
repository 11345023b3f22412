/*
 * Extends IBuchungsparameter with seven settable values. BuchDatum is a nullable DateTime, so the
 * date may be left unset, and RetourenKeys holds its keys in one string.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterZugangFuerRetoure : IBuchungsparameter
    {
         DateTime? BuchDatum { get; set; }
         decimal Gutschrift { get; set; }
         int Lieferantenantwort { get; set; }
         int KeyFiliBestand { get; set; }
         bool BestandGebucht { get; set; }
         bool Kundeinformiert{ get; set; }
         string RetourenKeys { get; set; }


    }
}
