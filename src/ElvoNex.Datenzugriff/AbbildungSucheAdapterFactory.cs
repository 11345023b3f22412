/*
 * Resolves the search adapter for a grouping level by reflection. It scans the public types of its
 * own assembly for one that implements IIAbbildungSucheAdapter and is named after the enum member
 * plus "Adapter", then creates it with its parameterless constructor.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AbbildungSucheAdapterFactory : IIAbbildungSucheAdapterFactory
    {
        #region Implementation of IIAbbildungSucheAdapterFactory

        public IIAbbildungSucheAdapter AdapterFuer(GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            var typ = GetType().Assembly.GetExportedTypes()
                               .FirstOrDefault(x => typeof(IIAbbildungSucheAdapter).IsAssignableFrom(x) && x.Name == String.Format("{0}Adapter", Enum.GetName(typeof(GruppierungsebeneTyp), gruppierungsebeneTyp)));
            // Returns null when no type matches, so callers must handle a missing adapter.
            return (IIAbbildungSucheAdapter)(typ == null ? null : Activator.CreateInstance(typ));
        }

        #endregion
    }
}
