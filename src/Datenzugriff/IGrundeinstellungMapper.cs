/*
 * Extends IDatenMapper for Grundeinstellung, which comes from the Einstellungenverwaltung
 * namespace. It adds one void action and one bool check, both on server parameters only.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public interface IGrundeinstellungMapper : IDatenMapper<Grundeinstellung>
    {
        void VerschiebeDisposVonFiliale0(ServerParameter serverParameter);
        bool ArtikelSindImTransferkonto(ServerParameter serverParameter);
    }
}
