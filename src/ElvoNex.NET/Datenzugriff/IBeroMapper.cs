/*
 * Extends IDatenMapper for Bero with a filtered query returning observable Bero collections and
 * SindRollenDefiniert, a Boolean check needing only server parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IBeroMapper : IDatenMapper<Bero>
    {
        ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        Boolean SindRollenDefiniert(ServerParameter parameter);
    }
}
