/*
 * Extends IDatenMapper for Benu with two filtered queries returning observable Benu collections
 * and HoleLetzteUserId returning an Int32. All three take server parameters.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IBenuMapper : IDatenMapper<Benu>
    {
        ObservableCollection<Benu> HoleAlleInRolle(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        ObservableCollection<Benu> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien);
        Int32 HoleLetzteUserId(ServerParameter parameter);
    }
}
