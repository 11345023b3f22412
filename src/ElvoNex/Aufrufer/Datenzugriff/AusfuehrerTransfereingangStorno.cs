/*
 * Cancels an incoming transfer with the same table-then-procedure flow as the transfer-in booking,
 * and serves as the base for the three cancellation variants in this document. Execute checks the
 * input, fills the temporary table through the shared table builder, builds the parameters through
 * the virtual _ErzeugeParameter, and runs the procedure. Subclasses change only the procedure name
 * and the parameter list. They inherit the preparation, the mapping of result records to
 * BuchungsrueckgabewertTransfereingangStorno, and the collection of failed rows into a
 * FehlerObjekt. The temporary table remains until FuehreAbschlussarbeitenAus is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerTransfereingangStorno : SpAusfuehrerMitErgebnis<BuchungsrueckgabewertTransfereingangStorno, IBuchungsparameterTransfereingangStorno, BuchungsergebnisTranfereingangStorno>, IAusfuehrerTransfereingangStorno
    {
        /// <summary>
        /// Protected so subclasses can pass the table name in their own parameter lists. Execute
        /// and FuehreAbschlussarbeitenAus must use the same instance so the named table is the one
        /// deleted.
        /// </summary>
        protected readonly ITabellenerstellerTransfereingangStorno _Tabellenersteller;
        /// <summary>
        /// Translates the code of each failed row into the entry added to the result's
        /// FehlerObjekt.
        /// </summary>
        protected readonly IErrorCodeUebersetzer _ErrorCodeUebersetzer;

        public AusfuehrerTransfereingangStorno()
            : this(new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        { }

        /// <summary>
        /// Sets only the two collaborators and leaves database setup to the base's parameterless
        /// constructor. The subclasses' parameterless constructors reach this one.
        /// </summary>
        public AusfuehrerTransfereingangStorno(IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
        {
            _ErrorCodeUebersetzer = errorCodeUebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        public AusfuehrerTransfereingangStorno(IDbZugriff dbZugriff)
            : this(dbZugriff, new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        { }

        public AusfuehrerTransfereingangStorno(IDbZugriff dbZugriff, IErrorCodeUebersetzer errorCodeUebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(dbZugriff)
        {
            _ErrorCodeUebersetzer = errorCodeUebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        public AusfuehrerTransfereingangStorno(IAbfragenAusfuehrer abfrage)
            : this(abfrage, new ErrorCodeUebersetzer(), new TabellenerstellerTransfereingangStorno())
        { }

        public AusfuehrerTransfereingangStorno(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerTransfereingangStorno tabellenersteller)
            : base(abfrage)
        {
            _ErrorCodeUebersetzer = uebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        /// <summary>
        /// Default procedure for this type. Each subclass in this document overrides it with its
        /// own name.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_Transfer_Ausg_Storno_IPOS";
        }

        public override BuchungsergebnisTranfereingangStorno Execute(ServerParameter serverParameter, IBuchungsparameterTransfereingangStorno parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            IDataParameter[] spParameter = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, spParameter);
        }

        /// <summary>
        /// Private, so subclasses cannot change the preparation step. Every variant fills the table
        /// the same way through the inherited _DbZugriff.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterTransfereingangStorno parameter)
        {
            _Tabellenersteller.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        /// <summary>
        /// Beyond client, editor, table name and delivery note, it passes the cancel-as-return
        /// flag. Subclass overrides drop that flag.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterTransfereingangStorno buchungsparameter)
        {
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                           _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein),
                           _Abfrage.ErzeugeParameter("@viStornoAlsRetoure", buchungsparameter.StornoalsRetouren)
                       };
        }

        /// <summary>
        /// Adds one translated error for each row that is not confirmed as booked. If no row
        /// failed, the result still holds an empty FehlerObjekt rather than null. It uses the
        /// inherited _ServerParameter field for translation.
        /// </summary>
        protected override BuchungsergebnisTranfereingangStorno _ErzeugeRueckgabewert(IList<BuchungsrueckgabewertTransfereingangStorno> liste)
        {
            FehlerObjekt fehler = new FehlerObjekt();

            foreach (var zeile in liste.Where(_BuchungIstFehlgeschlagen))
            {
                BuchungsrueckgabewertErrorCode fehlerzeile = _ErzeugeRueckgabewertErrorCodeAus(zeile);

                fehler.Add(_ErrorCodeUebersetzer.Uebersetze(_ServerParameter, fehlerzeile));
            }

            return new BuchungsergebnisTranfereingangStorno()
            {
                Buchungsfehler = fehler
            };
        }

        /// <summary>
        /// A null Status becomes code 0. The cast to byte cuts off fractions, so 7.5 gives 7, and
        /// throws OverflowException for values below 0 or above 255.
        /// </summary>
        private BuchungsrueckgabewertErrorCode _ErzeugeRueckgabewertErrorCodeAus(BuchungsrueckgabewertTransfereingangStorno rueckgabewert)
        {
            return new BuchungsrueckgabewertErrorCode() { ErrorCode = (byte)(rueckgabewert.Status ?? 0), ErrorText = string.Format("Fehler beim Buchen von {0}", rueckgabewert) };
        }

        /// <summary>
        /// A row counts as failed when its booking flag is null or false. Only true is success.
        /// </summary>
        private bool _BuchungIstFehlgeschlagen(BuchungsrueckgabewertTransfereingangStorno rueckgabewert)
        {
            return (!rueckgabewert.BuchungOk.HasValue) || (rueckgabewert.BuchungOk.Value == false);
        }

        /// <summary>
        /// Converts the decimal quantity to int by truncation, so 2.6 becomes 2. Nullable targets
        /// are used for the date, person key, booking flag and status columns.
        /// </summary>
        protected override BuchungsrueckgabewertTransfereingangStorno _ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BuchungsrueckgabewertTransfereingangStorno()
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
        /// Deletes the temporary table. Execute does not do this, so callers must call it once they
        /// have the result. Derived types can override it.
        /// </summary>
        public virtual void FuehreAbschlussarbeitenAus()
        {
            _Tabellenersteller.LoescheTabelle(_ServerParameter);
        }
    }
}
