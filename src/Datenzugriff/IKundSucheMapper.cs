/*
 * Extends IDatenMapper for KundSuche. Two void members take no server parameters and return
 * nothing. HoleKundenFuerFilter needs a concrete List of criteria, its own hit cap and a
 * hatAnsprechpartner flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKundSucheMapper : IDatenMapper<KundSuche>
    {
        void SucheKundenMitAllenAdressen();
        void AendereSqlSelectAlleEigenschaft(int maximaleAnzahlTreffer);
        ObservableCollection<KundSuche> HoleKundenFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterien, int maximaleAnzahlTreffer, bool hatAnsprechpartner);
    }
}
