/*
 * Reads the result rows of the stored procedure instead of only executing it. Each row of the data
 * reader becomes a TRueckgabe through the subclass's _ErzeugeDatenObjektAus, and the collected
 * list goes to the subclass's _ErzeugeRueckgabewert. A failure while opening, reading or mapping
 * rows turns into the error result of _VerarbeiteFehler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Buchung über eine gespeicherte Prozedur, deren Zeilen als Rückgabewerte gelesen werden;
    /// aus ihnen entsteht das Buchungsergebnis.
    /// </summary>
    public abstract class SpAusfuehrerMitErgebnis<TRueckgabe, TParameter, TErgebnis> : SpAusfuehrerBasis<TParameter, TErgebnis>
        where TRueckgabe : IBuchungsrueckgabewert
        where TErgebnis : IBuchungsergebnis, new()
    {
        #region Konstruktoren

        protected SpAusfuehrerMitErgebnis()
        {
        }

        protected SpAusfuehrerMitErgebnis(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        protected SpAusfuehrerMitErgebnis(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        #endregion

        #region Geschützte Methoden

        protected override TErgebnis _FuehreAufrufDurch(ServerParameter serverParameter, IDataParameter[] parameter)
        {
            _ServerParameter = serverParameter;
            var liste = new List<TRueckgabe>();
            try
            {
                // The reader is disposed before the catch runs, also when a row fails to map.
                using (IDataReader leser = _Abfrage.ErstelleReader(serverParameter, _SpAufruf, parameter, CommandType.StoredProcedure))
                {
                    while (leser.Read())
                    {
                        liste.Add(_ErzeugeDatenObjektAus(leser));
                    }
                }
            }
            catch (Exception exception)
            {
                // Rows read before the failure are discarded.
                return _VerarbeiteFehler(exception);
            }
            // Reached only when all rows were read; the list is empty when the procedure returned
            // no rows.
            return _ErzeugeRueckgabewert(liste);
        }

        protected abstract TErgebnis _ErzeugeRueckgabewert(IList<TRueckgabe> liste);

        protected abstract TRueckgabe _ErzeugeDatenObjektAus(IDataRecord datensatz);

        protected T _ErmittleWert<T>(IDataRecord datensatz, string spalte)
        {
            return _Abfrage.ErmittleWert<T>(datensatz, spalte);
        }

        #endregion
    }
}
