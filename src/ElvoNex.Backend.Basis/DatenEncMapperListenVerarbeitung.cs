/*
 * List processing for mappers of encrypted tables. It wraps the statement given to Initialisiere
 * between the key-open and key-close SQL held in its properties, then hands it to the base. The
 * base constructor receives null, and the executor is supplied afterwards through Abfrage. So
 * Abfrage, SqlKeyOpen and SqlKeyClose must be assigned before Initialisiere runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Listenverarbeitung der Mapper verschlüsselter Tabellen: jedes Statement läuft bei geöffnetem Schlüssel.
    /// </summary>
    public class DatenEncMapperListenVerarbeitung<T> : DatenMapperListenVerarbeitung<T>
    {
        public DatenEncMapperListenVerarbeitung()
            : base(null)
        {
        }

        public IAbfragenAusfuehrer Abfrage
        {
            get { return _Abfragen; }
            set { _Abfragen = value; }
        }

        public Func<ServerParameter, IList<Filterkriterium>, string, ObservableCollection<T>> HoleAlleFuerFilter { get; set; }

        public string SqlKeyOpen { get; set; }

        public string SqlKeyClose { get; set; }

        public override void Initialisiere(ServerParameter serverParameter, int maxStatements, int maxParameter, int maxVersuche, string sqlStatement)
        {
            base.Initialisiere(serverParameter, maxStatements, maxParameter, maxVersuche, SqlKeyOpen + sqlStatement + ";" + SqlKeyClose);
        }
    }
}
