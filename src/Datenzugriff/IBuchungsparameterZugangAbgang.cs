/*
 * Extends IBuchungsparameter with twelve settable values; System is imported for the DateTime
 * Buchdatum. Editor is a short here, unlike the int Editor of the Storno parameters, so it only
 * fits values up to 32767.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterZugangAbgang : IBuchungsparameter
    {
        byte Mandant { get; set; }
        short Editor { get; set; }
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        int KeyFili { get; set; }
        byte Buchart { get; set; }
        string Sortiment { get; set; }
        string Memo { get; set; }
        DateTime Buchdatum { get; set; }
        byte DjLieferschein { get; set; }
        bool Bridge { get; set; }
        string Buchgrund { get; set; }
    }
}
