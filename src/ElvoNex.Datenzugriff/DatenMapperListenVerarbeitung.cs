/*
 * Queues parameter sets for one SQL statement and runs each set on its own through
 * IAbfragenAusfuehrer.FuehreStatementAus, so queuing only delays execution. Initialisiere must run
 * first; it stores server parameters, statement and limits and empties the queue, the counter and
 * the error object. Verarbeite appends a set and flushes once either the number of queued sets or
 * their summed parameter count reaches its limit. A flush runs the sets in queue order and then
 * empties the queue, and database errors go into AktuelleFehlermeldungen instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sammelt Parametersätze und führt das Statement für sie aus, sobald die Höchstzahl an Statements
    /// oder Parametern erreicht ist, spätestens bei <see cref="FuehreAusstehendeAenderungenDurch"/>.
    /// Ein fehlgeschlagenes Statement wird bis zu maxVersuche Mal ausgeführt.
    /// </summary>
    public class DatenMapperListenVerarbeitung<T> : IDatenMapperListenVerarbeitung<T>
    {
        private readonly List<IDataParameter[]> _Ausstehend = new List<IDataParameter[]>();
        protected IAbfragenAusfuehrer _Abfragen;
        private ServerParameter _ServerParameter;
        private string _SqlStatement;
        private int _MaxStatements;
        private int _MaxParameter;
        private int _MaxVersuche;
        /// <summary>
        /// Summed length of the queued arrays, set back to 0 whenever the queue is emptied.
        /// </summary>
        private int _AnzahlParameter;

        public DatenMapperListenVerarbeitung(IAbfragenAusfuehrer abfragen)
        {
            _Abfragen = abfragen;
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        public FehlerObjekt AktuelleFehlermeldungen { get; private set; }

        public virtual void Initialisiere(ServerParameter serverParameter, int maxStatements, int maxParameter, int maxVersuche, string sqlStatement)
        {
            _ServerParameter = serverParameter;
            // Zero or negative values become 1, and with a limit of 1 every Verarbeite call
            // flushes at once.
            _MaxStatements = Math.Max(1, maxStatements);
            _MaxParameter = Math.Max(1, maxParameter);
            _MaxVersuche = Math.Max(1, maxVersuche);
            _SqlStatement = sqlStatement;
            _Ausstehend.Clear();
            _AnzahlParameter = 0;
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        public void Verarbeite(IDataParameter[] parameter)
        {
            _Ausstehend.Add(parameter);
            // A null array still counts as one statement but adds no parameters, and it is passed
            // on as null.
            _AnzahlParameter += parameter == null ? 0 : parameter.Length;
            // Example: with limits of 100 sets and 2000 parameters and sets of 30 parameters, the
            // 67th set flushes, since 66 × 30 = 1980 but 67 × 30 = 2010.
            if (_Ausstehend.Count >= _MaxStatements || _AnzahlParameter >= _MaxParameter)
            {
                FuehreAusstehendeAenderungenDurch();
            }
        }

        public void FuehreAusstehendeAenderungenDurch()
        {
            foreach (IDataParameter[] parameter in _Ausstehend)
            {
                // Only Initialisiere replaces the error object, so once it reports an error, every
                // later set, in later flushes too, is dropped without being run.
                if (AktuelleFehlermeldungen.HatFehler())
                {
                    break;
                }
                _FuehreAus(parameter);
            }
            _Ausstehend.Clear();
            _AnzahlParameter = 0;
        }

        private void _FuehreAus(IDataParameter[] parameter)
        {
            for (int versuch = 1; ; versuch++)
            {
                try
                {
                    _Abfragen.FuehreStatementAus(_ServerParameter, _SqlStatement, parameter, CommandType.Text);
                    return;
                }
                catch (DbException fehler)
                {
                    // Only DbException is retried, and at once; with maxVersuche 3 the third
                    // failure is recorded under T's name. Other exceptions propagate past the
                    // clearing in FuehreAusstehendeAenderungenDurch.
                    if (versuch >= _MaxVersuche)
                    {
                        AktuelleFehlermeldungen.Add(fehler.Message, typeof(T).Name);
                        return;
                    }
                }
            }
        }
    }
}
