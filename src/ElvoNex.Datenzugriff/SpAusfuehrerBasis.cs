/*
 * Runs one booking as a stored procedure call. Execute checks both arguments, asks the subclass
 * for the procedure parameters and hands them to _FuehreAufrufDurch, which calls the procedure
 * named in _SpAufruf through _Abfrage. The procedure name is set once, by the subclass's
 * _SetzeSpAufruf, during construction. An exception from the call becomes the Buchungsfehler of a
 * new TErgebnis. Exceptions from the argument check or from _ErzeugeParameter are not caught and
 * reach the caller.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Basis der Buchungen über gespeicherte Prozeduren: prüft die Parameter, erzeugt die Parameter der Prozedur,
    /// ruft die Prozedur (<see cref="_SpAufruf"/>) auf und baut das Buchungsergebnis. Eine Ausnahme der Prozedur
    /// wird von <see cref="_VerarbeiteFehler"/> in das Ergebnis übernommen.
    /// </summary>
    public abstract class SpAusfuehrerBasis<TParameter, TErgebnis> : ISpAusfuehrer<TParameter, TErgebnis>
        where TErgebnis : IBuchungsergebnis, new()
    {
        #region Felder

        /// <summary>
        /// Procedure name, assigned by _SetzeSpAufruf on every constructor path.
        /// </summary>
        protected string _SpAufruf;
        protected IAbfragenAusfuehrer _Abfrage;
        /// <summary>
        /// Stays null when the instance is built from an IAbfragenAusfuehrer.
        /// </summary>
        protected IDbZugriff _DbZugriff;
        /// <summary>
        /// Written by each call before the procedure runs; concurrent calls on one instance
        /// overwrite each other's value here.
        /// </summary>
        protected ServerParameter _ServerParameter;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Arbeitet auf dem eingestellten Datenbankzugriff; Hilfstabellen und Prozedur teilen sich diesen Zugriff.
        /// </summary>
        protected SpAusfuehrerBasis()
            : this(DatenzugriffFabrik.Erzeuge<IDbZugriff>())
        {
        }

        protected SpAusfuehrerBasis(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            _Abfrage = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
            // A null dbZugriff leaves the new IAbfragenAusfuehrer uninitialised.
            if (dbZugriff != null)
            {
                _Abfrage.Initialisiere(dbZugriff);
            }
            // The subclass override runs before the subclass constructor body, so it cannot rely
            // on fields that body sets.
            _SetzeSpAufruf();
        }

        protected SpAusfuehrerBasis(IAbfragenAusfuehrer abfrage)
        {
            _Abfrage = abfrage;
            _SetzeSpAufruf();
        }

        #endregion

        #region Öffentliche Methoden

        public virtual TErgebnis Execute(ServerParameter serverParameter, TParameter parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            IDataParameter[] parameterWerte = _ErzeugeParameter(serverParameter, parameter);

            return _FuehreAufrufDurch(serverParameter, parameterWerte);
        }

        #endregion

        #region Geschützte Methoden

        protected abstract void _SetzeSpAufruf();

        protected abstract IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, TParameter buchungsparameter);

        protected void _PruefeParameter(ServerParameter serverParameter, TParameter parameter)
        {
            // Both checks throw before any database work; for a value type TParameter the null
            // check never matches.
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            _ServerParameter = serverParameter;
        }

        /// <summary>
        /// Ruft die Prozedur mit den Parametern auf und gibt das Buchungsergebnis zurück.
        /// </summary>
        protected virtual TErgebnis _FuehreAufrufDurch(ServerParameter serverParameter, IDataParameter[] parameter)
        {
            // Repeated from _PruefeParameter so the field is current even when this method is
            // reached without it.
            _ServerParameter = serverParameter;
            try
            {
                _Abfrage.FuehreStatementAus(serverParameter, _SpAufruf, parameter, CommandType.StoredProcedure);
            }
            catch (Exception exception)
            {
                return _VerarbeiteFehler(exception);
            }
            return _ErzeugeRueckgabewert();
        }

        protected virtual TErgebnis _ErzeugeRueckgabewert()
        {
            // Success result: Buchungsfehler holds a FehlerObjekt built without a message.
            return new TErgebnis { Buchungsfehler = new FehlerObjekt() };
        }

        protected virtual TErgebnis _VerarbeiteFehler(Exception exception)
        {
            // Only the exception's Message is kept; its type and stack trace are not passed on.
            return new TErgebnis { Buchungsfehler = new FehlerObjekt(exception.Message) };
        }

        #endregion
    }
}
