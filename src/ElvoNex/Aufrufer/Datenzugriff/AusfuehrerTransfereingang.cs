/*
 * Books an incoming transfer by filling a temporary table and then calling a stored procedure that
 * works on the table named in its parameters. Execute runs four steps in order: check the input,
 * fill the table through the table builder, build the parameters, and run the call. The table must
 * exist before the procedure reads its name. Each returned record is mapped to a
 * BuchungsrueckgabewertTransfereingang. Rows not confirmed as booked become translated errors in a
 * FehlerObjekt. The temporary table stays until the caller invokes FuehreAbschlussarbeitenAus,
 * because Execute does not remove it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerTransfereingang : SpAusfuehrerMitErgebnis<BuchungsrueckgabewertTransfereingang, IBuchungsparameterTransfereingang, BuchungsergebnisTranfereingang>, IAusfuehrerTransfereingang
    {
        /// <summary>
        /// Turns a raw failed-row code into the error entry added to the result.
        /// </summary>
        private readonly IErrorCodeUebersetzer _ErrorCodeUebersetzer;
        /// <summary>
        /// Creates, fills, names and deletes the temporary table. The same instance must serve
        /// Execute and FuehreAbschlussarbeitenAus so that the name passed to the procedure is the
        /// one that gets deleted.
        /// </summary>
        private readonly ITabellenerstellerTransfereingang _Tabellenersteller;

        /// <summary>
        /// Assigns the fields directly instead of chaining, and so uses the base's parameterless
        /// constructor.
        /// </summary>
        public AusfuehrerTransfereingang()
        {
            _ErrorCodeUebersetzer = new ErrorCodeUebersetzer();
            _Tabellenersteller = new TabellenerstellerTransfereingang();
        }

        public AusfuehrerTransfereingang(IDbZugriff dbZugriff)
            : this(dbZugriff, new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingang())
        { }

        public AusfuehrerTransfereingang(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingang tabellenersteller)
            : base(dbZugriff)
        {
            _ErrorCodeUebersetzer = errorCodeUebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        public AusfuehrerTransfereingang(IAbfragenAusfuehrer abfrage)
            : this(abfrage, new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingang())
        { }

        public AusfuehrerTransfereingang(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerTransfereingang tabellenersteller)
            : base(abfrage)
        {
            _ErrorCodeUebersetzer = uebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_transfer_IPOS";
        }

        public override BuchungsergebnisTranfereingang Execute(ServerParameter serverParameter, IBuchungsparameterTransfereingang parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            // Must precede _ErzeugeParameter and the call, because the procedure reads the rows
            // from the table whose name is passed in @vcTableName.
            _BereiteBuchungVor(serverParameter, parameter);
            IDataParameter[] spParameter = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, spParameter);
        }

        /// <summary>
        /// Hands the builder the inherited _DbZugriff, so the table is written through the same
        /// database access object this executor holds.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterTransfereingang parameter)
        {
            _Tabellenersteller.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        /// <summary>
        /// Tells the procedure which client and editor to book for, which temporary table to read,
        /// and which delivery note the rows belong to.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterTransfereingang buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                           _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein)
                       };
        }

        /// <summary>
        /// Collects one translated error for each row that failed; rows that booked add nothing. An
        /// empty list, or one where every row succeeded, still yields a result holding an empty
        /// FehlerObjekt, never a null one. It reads the inherited _ServerParameter field, not a
        /// method parameter.
        /// </summary>
        protected override BuchungsergebnisTranfereingang _ErzeugeRueckgabewert(IList<BuchungsrueckgabewertTransfereingang> liste)
        {
            FehlerObjekt fehler = new FehlerObjekt();

            foreach (var zeile in liste.Where(_BuchungIstFehlgeschlagen))
            {
                BuchungsrueckgabewertErrorCode fehlerzeile = _ErzeugeRueckgabewertErrorCodeAus(zeile);

                fehler.Add(_ErrorCodeUebersetzer.Uebersetze(_ServerParameter, fehlerzeile));
            }

            return new BuchungsergebnisTranfereingang()
                       {
                           Buchungsfehler = fehler
                       };
        }

        /// <summary>
        /// A null Status becomes code 0. The decimal-to-byte cast drops any fraction, so 12.7 gives
        /// 12, and a value outside 0 to 255 throws OverflowException.
        /// </summary>
        private BuchungsrueckgabewertErrorCode _ErzeugeRueckgabewertErrorCodeAus(BuchungsrueckgabewertTransfereingang rueckgabewert)
        {
            return new BuchungsrueckgabewertErrorCode() { ErrorCode = (byte)(rueckgabewert.Status ?? 0), ErrorText = string.Format("Fehler beim Buchen von {0}", rueckgabewert) };
        }

        /// <summary>
        /// Only an explicit true counts as success, so a null or false booking flag counts as a
        /// failure. For example, a row whose flag column is empty is reported as an error.
        /// </summary>
        private bool _BuchungIstFehlgeschlagen(BuchungsrueckgabewertTransfereingang rueckgabewert)
        {
            return (!rueckgabewert.BuchungOk.HasValue) || (rueckgabewert.BuchungOk.Value == false);
        }

        /// <summary>
        /// Reads the quantity as decimal and casts it to int, dropping any fraction toward zero, so
        /// 3.9 becomes 3. Date, person key, reference, booking flag and status are read as nullable
        /// or reference types.
        /// </summary>
        protected override BuchungsrueckgabewertTransfereingang _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BuchungsrueckgabewertTransfereingang()
                       {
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

        /// <summary>
        /// Deletes the temporary table named by the builder. Callers must invoke it after Execute,
        /// since Execute leaves the table in place. It is virtual, so derived types can extend the
        /// cleanup.
        /// </summary>
        public virtual void FuehreAbschlussarbeitenAus()
        {
            _Tabellenersteller.LoescheTabelle(_ServerParameter);
        }
    }
}
