/*
 * Maps each result row to its ErrorCode and ErrorText and builds the result from the rows whose
 * code is not 0, translated by an IErrorCodeUebersetzer. The translator gets the ServerParameter
 * from the _ServerParameter field, which _FuehreAufrufDurch sets before the rows are read.
 * Constructors without a translator create an ErrorCodeUebersetzer.
 */
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Buchung über eine gespeicherte Prozedur, die Zeilen mit den Spalten ErrorCode und ErrorText zurückgibt;
    /// jede Zeile mit einem Fehlercode ungleich 0 wird übersetzt in die Buchungsfehler übernommen.
    /// </summary>
    public abstract class SpAusfuehrerMitErgebnisErrorCode<TParameter, TErgebnis> : SpAusfuehrerMitErgebnis<BuchungsrueckgabewertErrorCode, TParameter, TErgebnis>
        where TErgebnis : IBuchungsergebnis, new()
    {
        private readonly IErrorCodeUebersetzer _ErrorCodeUebersetzer;

        #region Konstruktoren

        protected SpAusfuehrerMitErgebnisErrorCode()
        {
            _ErrorCodeUebersetzer = new ErrorCodeUebersetzer();
        }

        protected SpAusfuehrerMitErgebnisErrorCode(IDbZugriff dbZugriff)
            : this(dbZugriff, new ErrorCodeUebersetzer())
        {
        }

        protected SpAusfuehrerMitErgebnisErrorCode(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer)
            : base(dbZugriff)
        {
            // Stored without a null check. With null, the first row whose code is not 0 throws in
            // _ErzeugeRueckgabewert, which runs outside the catch of _FuehreAufrufDurch.
            _ErrorCodeUebersetzer = uebersetzer;
        }

        protected SpAusfuehrerMitErgebnisErrorCode(IAbfragenAusfuehrer abfrage)
            : this(abfrage, new ErrorCodeUebersetzer())
        {
        }

        protected SpAusfuehrerMitErgebnisErrorCode(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer)
            : base(abfrage)
        {
            _ErrorCodeUebersetzer = uebersetzer;
        }

        #endregion

        #region Geschützte Methoden

        protected override TErgebnis _ErzeugeRueckgabewert(IList<BuchungsrueckgabewertErrorCode> liste)
        {
            var fehler = new FehlerObjekt();
            foreach (BuchungsrueckgabewertErrorCode rueckgabewert in liste)
            {
                // Rows with code 0 are skipped. Rows (0, "") and (7, "x") give one translated
                // entry; no rows leave the new FehlerObjekt as constructed.
                if (rueckgabewert.ErrorCode != 0)
                {
                    fehler.Add(_ErrorCodeUebersetzer.Uebersetze(_ServerParameter, rueckgabewert));
                }
            }
            return new TErgebnis { Buchungsfehler = fehler };
        }

        protected override BuchungsrueckgabewertErrorCode _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BuchungsrueckgabewertErrorCode
            {
                ErrorCode = _ErmittleWert<byte>(datensatz, "ErrorCode"),
                ErrorText = _ErmittleWert<string>(datensatz, "ErrorText")
            };
        }

        #endregion
    }
}
