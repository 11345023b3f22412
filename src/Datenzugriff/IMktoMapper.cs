/*
 * Extends IDatenMapper for Mkto with a string call and three pairs of reads, for a single account
 * by keyMkto, for mail retrieval by a mailAbrufFormat string, and for SMTP sending. Both reads in
 * each pair have identical signatures, so only the method name decides between the variant with
 * and without the decrypted password.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMktoMapper : IDatenMapper<Mkto>
    {
        string HoleNeuesKennzeichen(ServerParameter serverParameter);
        Mkto HoleEmailKontodatenFuer(ServerParameter parameter, int keyMkto);
        Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter parameter, int keyMkto);
        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);
        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);
        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter);
        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter);
    }
}
