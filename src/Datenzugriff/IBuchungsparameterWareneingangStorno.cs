/*
 * Extends IBuchungsparameter with nine settable values. Mandant, KeyAaus and DjLieferschein are
 * bytes, limited to 0–255, and Editor is an int here.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterWareneingangStorno : IBuchungsparameter
    {
        byte Mandant { get; set; }
        int Editor { get; set; }
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        int KeyFili { get; set; }
        string Sortiment { get; set; }
        byte DjLieferschein { get; set; }
        string BkorReferenz { get; set; }
        int KeyPers { get; set; }


    }
}
