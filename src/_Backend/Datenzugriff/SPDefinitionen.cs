/*
 * Executors that each bind one stored procedure name and build its parameter array, with the
 * actual call done by their SpAusfuehrer base classes. Where Execute is overridden, the steps are:
 * validate parameters, optionally fill a temporary table through a table creator using _DbZugriff,
 * build parameters that include that table's name, then run the procedure with _FuehreAufrufDurch.
 * The Filialverschiebung base turns the procedure's result rows into FehlerObjekt entries.
 * KundenUmbuchen maps a failing exception's message to a resource text.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    #region Buchungen
    
    #region EinheitlicherLiefertermin

    /// <summary>
    /// Four constructors allow injecting the database access, the query executor, or both. With no
    /// argument, the base defaults apply.
    /// </summary>
    public class AusfueherEinheitlicherLiefertermin : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterEinheitlicherLiefertermin, BuchungsergebnisEinheitlicherLiefertermin>, IAusfueherEinheitlicherLiefertermin
    {
        public AusfueherEinheitlicherLiefertermin()
        { }

        public AusfueherEinheitlicherLiefertermin(IDbZugriff dbZugriff)
            : base(dbZugriff)
        { }

        public AusfueherEinheitlicherLiefertermin(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        { }

        /// <summary>
        /// The base only receives the query executor, so the database access is stored here
        /// afterwards to give the instance both collaborators.
        /// </summary>
        public AusfueherEinheitlicherLiefertermin(IDbZugriff dbZugriff, IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Vereinheitliche_Liefertermine";
        }

        public override BuchungsergebnisEinheitlicherLiefertermin  Execute(ServerParameter serverParameter, IBuchungsparameterEinheitlicherLiefertermin parameter)
        {
            // Validation runs first, so invalid input fails before any parameter is created or the
            // procedure is called.
            _PruefeParameter(serverParameter, parameter);

            var parameters = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameters);
        }

        protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterEinheitlicherLiefertermin buchungsparameter)
        {
            // Names must match the procedure's declared parameters. The order and number of
            // entries are those the procedure receives.
            var parameters = new System.Data.IDataParameter[]
                                 {
                                     _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                                     _Abfrage.ErzeugeParameter("@viBestNr", buchungsparameter.BestNr),
                                     _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor)
                                 };

            return parameters;
        }
    }
    #endregion

    #region AlteTransfersLoeschen

    /// <summary>
    /// Does not override Execute, so the base class runs the procedure with the empty parameter
    /// array below.
    /// </summary>
    public class AusfuehrerAlteTransfersLoeschen : SpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis>, IAusfuehrerAlteTransfersLoeschen
    {
        public AusfuehrerAlteTransfersLoeschen()
        { }

        public AusfuehrerAlteTransfersLoeschen(IDbZugriff dbZugriff) : base(dbZugriff)
        { }

        public AusfuehrerAlteTransfersLoeschen(IAbfragenAusfuehrer abfrage) : base(abfrage)
        { }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_AlteTransfers_Loeschen";
        }

        protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterAlteTransfersLoeschen buchungsparameter)
        {
            // The procedure takes no arguments, so an empty array is passed rather than null.
            return new System.Data.IDataParameter[] { };
        }
    }

    #endregion

    #region DispoEkKonditionen

    public class AusfuehrerDispoEkKonditionen : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterDispoEkKonditionen, BuchungsergebnisDispoEkKonditionen>, IAusfuehrerDispoEkKonditionen
    {
        private readonly ITabellenErstellerDispoEkKonditionen _TabellenErstellerDispoEkKonditionen;

        public AusfuehrerDispoEkKonditionen()
        {
            _TabellenErstellerDispoEkKonditionen = new TabellenErstellerDispoEkKonditionen();
        }

        /// <summary>
        /// Chains to the two-argument constructor so the database access goes to the base and a
        /// default table creator is used.
        /// </summary>
        public AusfuehrerDispoEkKonditionen(IDbZugriff dbZugriff) : this(dbZugriff, new TabellenErstellerDispoEkKonditionen())
        { }

        public AusfuehrerDispoEkKonditionen(IDbZugriff dbZugriff,
                                            ITabellenErstellerDispoEkKonditionen tabellenErstellerDispoEkKonditionen) : base(dbZugriff)
        {
            _TabellenErstellerDispoEkKonditionen = tabellenErstellerDispoEkKonditionen;
        }

        public AusfuehrerDispoEkKonditionen(IAbfragenAusfuehrer abfrage,
                                            ITabellenErstellerDispoEkKonditionen tabellenErstellerDispoEkKonditionen)
            : base(abfrage)
        {
            _TabellenErstellerDispoEkKonditionen = tabellenErstellerDispoEkKonditionen;
        }

        /// <summary>
        /// Like the Liefertermin executor, it passes only the query executor to the base and stores
        /// the database access itself. _BereiteBuchungVor needs _DbZugriff.
        /// </summary>
        public AusfuehrerDispoEkKonditionen(IDbZugriff dbZugriff,
                                            IAbfragenAusfuehrer abfrage,
                                            ITabellenErstellerDispoEkKonditionen tabellenErstellerDispoEkKonditionen)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _TabellenErstellerDispoEkKonditionen = tabellenErstellerDispoEkKonditionen;
        }

        public override BuchungsergebnisDispoEkKonditionen Execute(ServerParameter serverParameter, IBuchungsparameterDispoEkKonditionen parameter)
        {
            _PruefeParameter(serverParameter, parameter);

            // The temporary table must exist and be filled before the call, because the procedure
            // is given only its name and reads the booking data from it.
            _BereiteBuchungVor(serverParameter, parameter);

            var parameters = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameters);
        }

        protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
                                                                          IBuchungsparameterDispoEkKonditionen buchungsparameter)
        {
            var parameters = new System.Data.IDataParameter[]
                                 {
                                     _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                                     _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                                     _Abfrage.ErzeugeParameter("@vcWaehrung", buchungsparameter.Waehrung),
                                     _Abfrage.ErzeugeParameter("@vcTableName", _TabellenErstellerDispoEkKonditionen.Tabellenname)
                                 };

            return parameters;
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Aktualisiere_Dispo_Ek_Konditionen";
        }

        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterDispoEkKonditionen parameter)
        {
            _TabellenErstellerDispoEkKonditionen.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }
    }
    #endregion

    #region Filialverschiebung

    /// <summary>
    /// Subclasses supply the procedure name, the parameters and the mapping of each result row to a
    /// BuchungsrueckgabewertFilialverschiebung. This base collects the failed rows into error
    /// messages. The table it creates is dropped in FuehreAbschlussarbeitenAus.
    /// </summary>
    public abstract class AusfuehrerFilialverschiebungbasis : SpAusfuehrerMitErgebnis<BuchungsrueckgabewertFilialverschiebung, IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>, IAusfuehrerFilialverschiebung
    {
        protected readonly ITabellenerstellerFilialverschiebung _Tabellenersteller;
        protected readonly IErrorCodeUebersetzer _ErrorCodeUebersetzer;

        protected abstract override void _SetzeSpAufruf();

        protected abstract override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterFilialverschiebung buchungsparameter);

        protected abstract override BuchungsrueckgabewertFilialverschiebung _ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz);

        /// <summary>
        /// Without arguments, the default error translator and table creator are used, as in the
        /// single-argument constructors below.
        /// </summary>
        protected AusfuehrerFilialverschiebungbasis()
        {
            _ErrorCodeUebersetzer = new ErrorCodeUebersetzerFilialverschiebung();
            _Tabellenersteller = new TabellenerstellerFilialverschiebung();
        }

        protected AusfuehrerFilialverschiebungbasis(IAbfragenAusfuehrer abfrage)
            : this(abfrage, new ErrorCodeUebersetzerFilialverschiebung(), new TabellenerstellerFilialverschiebung())
        { }

        protected AusfuehrerFilialverschiebungbasis(IDbZugriff dbZugriff) : this(dbZugriff, new ErrorCodeUebersetzerFilialverschiebung(), new TabellenerstellerFilialverschiebung())
        { }

        protected AusfuehrerFilialverschiebungbasis(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerFilialverschiebung tabellenersteller)
            : base(dbZugriff)
        {
            _ErrorCodeUebersetzer = uebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        protected AusfuehrerFilialverschiebungbasis(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerFilialverschiebung tabellenersteller)
            : base(abfrage)
        {
            // Repeats the assignment of _Abfrage after base(abfrage), so the field holds the given
            // executor here.
            _Abfrage = abfrage;
            _ErrorCodeUebersetzer = uebersetzer;
            _Tabellenersteller = tabellenersteller;
        }

        /// <summary>
        /// Only rows counted as failed by _BuchungIstFehlgeschlagen add an entry, keyed by the
        /// generated text with the translator's message as value. An empty or fully successful list
        /// gives a result with an empty FehlerObjekt.
        /// </summary>
        protected override BuchungsergebnisFilialverschiebung _ErzeugeRueckgabewert(System.Collections.Generic.IList<BuchungsrueckgabewertFilialverschiebung> liste)
        {
            var text = new FehlerObjekt();
            foreach (var rueckgabeObj in liste.Where(_BuchungIstFehlgeschlagen))
            {
                var rueckgabeObjektErrorCode = _ErzeugeRueckgabewertErrorCodeAus(rueckgabeObj);
                text.Add(rueckgabeObjektErrorCode.ErrorText, _ErrorCodeUebersetzer.Uebersetze(_ServerParameter, rueckgabeObjektErrorCode));
            }
            return new BuchungsergebnisFilialverschiebung { Buchungsfehler = text };
        }

        private bool _BuchungIstFehlgeschlagen(BuchungsrueckgabewertFilialverschiebung rueckgabewert)
        {
            // Only an explicit true counts as success. BuchungOk null or false both mark the row
            // as failed.
            return !(rueckgabewert.BuchungOk != null && rueckgabewert.BuchungOk.Value);
        }

        private BuchungsrueckgabewertErrorCode _ErzeugeRueckgabewertErrorCodeAus(BuchungsrueckgabewertFilialverschiebung rueckgabewert)
        {
            var rueckgabe = new BuchungsrueckgabewertErrorCode();
            // A missing Status becomes error code 0 before translation.
            rueckgabe.ErrorCode = (byte)(rueckgabewert.Status ?? 0);
            // The text embeds the string form of the row object, so its ToString determines what
            // is shown.
            rueckgabe.ErrorText = string.Format("Fehler beim Buchen von {0}", rueckgabewert);
            return rueckgabe;
        }

        /// <summary>
        /// Deletes the table for the current _ServerParameter. Nothing in this class calls it, so
        /// callers invoke it after the booking to remove the table.
        /// </summary>
        public virtual void FuehreAbschlussarbeitenAus()
        {
            _Tabellenersteller.LoescheTabelle(_ServerParameter);
        }
    }

    #endregion

    #region KundenUmbuchen

    /// <summary>
    /// Has no constructors of its own. It builds SqlParameter objects directly rather than through
    /// _Abfrage, and it overrides both the error and the success result.
    /// </summary>
    public class AusfuehrerKundenUmbuchen : SpAusfuehrerBasis<IBuchungsparameterKundenUmbuchen, BuchungsergebnisKundenUmbuchen>, IAusfuehrerKundenUmbuchen
    {
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_KundenUmbuchen";
        }

        protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterKundenUmbuchen buchungsparameter)
        {
            var parameters = new System.Data.IDataParameter[]
                                 {
                                     new System.Data.SqlClient.SqlParameter("@viMandant", serverParameter.Mandant),
                                     new System.Data.SqlClient.SqlParameter("@viOldKeyKund", buchungsparameter.KeyKundVon),
                                     new System.Data.SqlClient.SqlParameter("@viNewKeyKund", buchungsparameter.KeyKundAn),
                                     new System.Data.SqlClient.SqlParameter("@viEditor", serverParameter.Editor),
                                     new System.Data.SqlClient.SqlParameter("@viReferenzText", Resourcen.StaticsResourcen.Resourcen["Dublettenbereinigung"])
                                 };

            return parameters;
        }

        /// <summary>
        /// The message is split at ';' and its first part is treated as a resource key. For
        /// example, "KeyA;Detail" shows the text for "KeyA". A message without ';', or one starting
        /// with "-1", yields the generic "VorgangFehlgeschlagen" text.
        /// </summary>
        protected override BuchungsergebnisKundenUmbuchen _VerarbeiteFehler(Exception exception)
        {
            var splittedErrors = exception.Message.Split(';');
            var fehlerObjekt = splittedErrors[0] == "-1"
                               || splittedErrors.Count() == 1
                               ? new FehlerObjekt(Resourcen.StaticsResourcen.Resourcen["VorgangFehlgeschlagen"])
                               : new FehlerObjekt(Resourcen.StaticsResourcen.Resourcen[splittedErrors[0]]);

            return new BuchungsergebnisKundenUmbuchen { Buchungsfehler = fehlerObjekt };
        }

        /// <summary>
        /// A successful call returns a result with an empty FehlerObjekt, so callers can check
        /// Buchungsfehler the same way in both cases.
        /// </summary>
        protected override BuchungsergebnisKundenUmbuchen _ErzeugeRueckgabewert()
        {
            return new BuchungsergebnisKundenUmbuchen { Buchungsfehler = new FehlerObjekt() };
        }
    }
    #endregion

    #region MengenKorrekturFuerLagerRetoure

    /// <summary>
    /// Follows the same pattern as the Dispo/EK executor: a temporary table is filled first, then
    /// the procedure receives its name along with client and editor.
    /// </summary>
    public class AusfuehrerMengenKorrekturFuerLagerRetoure : SpAusfuehrer<IBuchungsparameterMengenKorrekturFuerLagerRetoure, Buchungen.BuchungsergebnisMengenKorrekturFuerLagerRetoure>, IAusfuehrerMengenKorrekturFuerLagerRetoure
    {
        private readonly ITabellenErstellerMengenKorrekturFuerLagerRetoure _Tabellenersteller;

        public AusfuehrerMengenKorrekturFuerLagerRetoure()
        {
            _Tabellenersteller = new TabellenErstellerMengenKorrekturFuerLagerRetoure();
        }

        public AusfuehrerMengenKorrekturFuerLagerRetoure(IDbZugriff dbZugriff) : this(dbZugriff, new TabellenErstellerMengenKorrekturFuerLagerRetoure())
        { }

        public AusfuehrerMengenKorrekturFuerLagerRetoure(IDbZugriff dbZugriff,
                                                         ITabellenErstellerMengenKorrekturFuerLagerRetoure tabellenersteller)
            : base(dbZugriff)
        {
            _Tabellenersteller = tabellenersteller;
        }

        public AusfuehrerMengenKorrekturFuerLagerRetoure(IAbfragenAusfuehrer abfrage,
                                                         ITabellenErstellerMengenKorrekturFuerLagerRetoure tabellenersteller)
            : base(abfrage)
        {
            _Tabellenersteller = tabellenersteller;
        }

        public AusfuehrerMengenKorrekturFuerLagerRetoure(IDbZugriff dbZugriff,
                                                         IAbfragenAusfuehrer abfrage,
                                                         ITabellenErstellerMengenKorrekturFuerLagerRetoure tabellenersteller)
            : base(abfrage)
        {
            _DbZugriff = dbZugriff;
            _Tabellenersteller = tabellenersteller;
        }

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_MengeKorrekturFuerLagerRetoure";
        }

        public override Buchungen.BuchungsergebnisMengenKorrekturFuerLagerRetoure Execute(ServerParameter serverParameter,
                                                                                          IBuchungsparameterMengenKorrekturFuerLagerRetoure parameter)
        {
            _PruefeParameter(serverParameter, parameter);

            // Must run before the call, because the procedure reads the quantity corrections only
            // from the table named in @vcTableName.
            _BereiteBuchungVor(serverParameter, parameter);

            var parameters = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameters);
        }

        private void _BereiteBuchungVor(ServerParameter serverParameter,
                                        IBuchungsparameterMengenKorrekturFuerLagerRetoure parameter)
        {
            _Tabellenersteller.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        protected override System.Data.IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
                                                                          IBuchungsparameterMengenKorrekturFuerLagerRetoure buchungsparameter)
        {
            var parameters = new System.Data.IDataParameter[]
                                 {
                                      _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                                     _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                                     _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname)
                                 };

            return parameters;
        }
    }

    #endregion
    #endregion
}
