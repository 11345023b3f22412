/*
 * Shared base of the Verteilung executors. It turns each result row of the called procedure into a
 * BuchungsrueckgabewertVerteilung and folds all rows into one BuchungsergebnisVerteilung.
 * Subclasses only choose the procedure and its parameters. Every row whose BuchungOk is not true
 * yields one translated entry in Buchungsfehler, and an empty or all-OK result yields an empty
 * FehlerObjekt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public abstract class AusfuehrerVerteilungBasis :
        SpAusfuehrerMitErgebnis<BuchungsrueckgabewertVerteilung, IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>,
        IAusfuehrerVerteilung
    {
        /// <summary>
        /// Turns a numeric error code into the entry stored in the FehlerObjekt. The constructors
        /// that receive no translator use a new ErrorCodeUebersetzer.
        /// </summary>
        private readonly IErrorCodeUebersetzer _ErrorCodeUebersetzer;

        protected AusfuehrerVerteilungBasis()
        {
            _ErrorCodeUebersetzer = new ErrorCodeUebersetzer();
        }
        protected AusfuehrerVerteilungBasis(IDbZugriff dbZugriff) : this(dbZugriff, new ErrorCodeUebersetzer()) { }
        protected AusfuehrerVerteilungBasis(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer) : base(dbZugriff) { _ErrorCodeUebersetzer = uebersetzer; }

        protected AusfuehrerVerteilungBasis(IAbfragenAusfuehrer abfrage) : this(abfrage, new ErrorCodeUebersetzer()) { }
        protected AusfuehrerVerteilungBasis(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer) : base(abfrage) { _ErrorCodeUebersetzer = uebersetzer; }

        protected override BuchungsergebnisVerteilung _ErzeugeRueckgabewert(IList<BuchungsrueckgabewertVerteilung> liste)
        {
            var fehlerObjekt = new FehlerObjekt();
            // Failed rows are handled in list order, so the errors keep the order in which the
            // rows came back.
            foreach (var rueckgabewert in liste.Where(_BuchungIstFehlgeschlagen))
            {
                var rueckgabewertErrorCode = _ErzeugeRueckgabewertErrorCodeAus(rueckgabewert);
                fehlerObjekt.Add(_ErrorCodeUebersetzer.Uebersetze(_ServerParameter, rueckgabewertErrorCode));
            }
            return new BuchungsergebnisVerteilung
            {
                Buchungsfehler = fehlerObjekt
            };
        }

        private BuchungsrueckgabewertErrorCode _ErzeugeRueckgabewertErrorCodeAus(BuchungsrueckgabewertVerteilung rueckgabewert)
        {
            // Status becomes the byte code. A null gives 0 and fractions are cut toward zero, so
            // 4.7 gives 4, while a decimal outside 0 to 255, such as 300, throws an
            // OverflowException. ErrorText embeds the row through its ToString.
            var rueckgabewertErrorCode = new BuchungsrueckgabewertErrorCode
            {
                ErrorCode = (byte)(rueckgabewert.Status ?? 0),
                ErrorText = string.Format("Fehler beim Buchen von {0}", rueckgabewert)
            };
            return rueckgabewertErrorCode;
        }

        private bool _BuchungIstFehlgeschlagen(BuchungsrueckgabewertVerteilung rueckgabewert)
        {
            // A missing flag counts as a failure. True gives false and false gives true. Null
            // gives true, because !null stays null and ?? turns it into true.
            return !rueckgabewert.BuchungOk ?? true;
        }

        protected override BuchungsrueckgabewertVerteilung _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Menge is read as a decimal and truncated to int, so 2.9 becomes 2. Buchungsdatum,
            // KeyPers, BuchungOk and Status stay nullable, so absent values are kept as null.
            return new BuchungsrueckgabewertVerteilung
            {
                BebwNummer = _ErmittleWert<int>(datensatz, "wabe_bebw_nummer"),
                VonKeyFiliale = _ErmittleWert<int>(datensatz, "wabe_von_key_Fili"),
                AnKeyFiliale = _ErmittleWert<int>(datensatz, "wabe_an_key_fili"),
                KeyAgru = _ErmittleWert<int>(datensatz, "wabe_key_agru"),
                KeyAaus = _ErmittleWert<byte>(datensatz, "wabe_key_aaus"),
                PosRef = _ErmittleWert<byte>(datensatz, "wabe_pos_ref"),
                Menge = (int)_ErmittleWert<decimal>(datensatz, "wabe_menge"),
                Buchungsdatum = _ErmittleWert<DateTime?>(datensatz, "wabe_budat"),
                KeyPers = _ErmittleWert<int?>(datensatz, "wabe_Key_Pers"),
                Referenz = _ErmittleWert<string>(datensatz, "wabe_Referenz"),
                BuchungOk = _ErmittleWert<bool?>(datensatz, "wabe_buchung_OK"),
                Status = _ErmittleWert<decimal?>(datensatz, "wabe_Status")
            };
        }
    }
}
