/*
 * Writes a branch transfer booking into a temporary table, calls a stored procedure on it, and
 * maps a returned record into a BuchungsrueckgabewertFilialverschiebung. Execute runs
 * _PruefeParameter, has the inherited _Tabellenersteller fill the table, builds five parameters
 * and returns the result of _FuehreAufrufDurch. The table name in those parameters comes from the
 * same creator, so the table must be filled first. The error code translator and table creator are
 * held by AusfuehrerFilialverschiebungbasis.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerFilialverschiebung : AusfuehrerFilialverschiebungbasis
    {
        #region "Konstruktoren"

        public AusfuehrerFilialverschiebung() : base()
        {
        }

        public AusfuehrerFilialverschiebung(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        public AusfuehrerFilialverschiebung(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        /// <summary>
        /// Each constructor only forwards its arguments to the matching
        /// AusfuehrerFilialverschiebungbasis constructor.
        /// </summary>
        public AusfuehrerFilialverschiebung(
            IDbZugriff dbZugriff,
            IErrorCodeUebersetzer uebersetzer,
            ITabellenerstellerFilialverschiebung tabellenersteller) : base(dbZugriff, uebersetzer, tabellenersteller)
        {
        }

        public AusfuehrerFilialverschiebung(
            IAbfragenAusfuehrer abfrage,
            IErrorCodeUebersetzer uebersetzer,
            ITabellenerstellerFilialverschiebung tabellenersteller) : base(abfrage, uebersetzer, tabellenersteller)
        {
        }

        #endregion

        #region "Geschützte Methoden"

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_IPOS_Ohne_Wabe";
        }

        #endregion

        #region "Öffentliche Methoden"

        /// <summary>
        /// The table is filled only after the check returns, and before _FuehreAufrufDurch runs the
        /// procedure that reads it by name.
        /// </summary>
        public override BuchungsergebnisFilialverschiebung Execute(
            ServerParameter serverParameter,
            IBuchungsparameterFilialverschiebung parameter)
        {
            _PruefeParameter(serverParameter, parameter);
            _BereiteBuchungVor(serverParameter, parameter);
            IDataParameter[] parameterWerte = _ErzeugeParameter(serverParameter, parameter);

            return _FuehreAufrufDurch(serverParameter, parameterWerte);
        }

        #endregion

        #region "Private Methoden"

        /// <summary>
        /// Passes the whole booking parameter object and _DbZugriff to the inherited table creator.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterFilialverschiebung parameter)
        {
            _Tabellenersteller.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }

        #endregion

        #region "Protected"

        /// <summary>
        /// Five parameters. Mandant, Editor and the table name come from the server parameters and
        /// the table creator; Lieferschein and NegativerBestandErlaubt come from the booking
        /// parameters.
        /// </summary>
        protected override IDataParameter[] _ErzeugeParameter(
            ServerParameter serverParameter,
            IBuchungsparameterFilialverschiebung buchungsparameter)
        {
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                _Abfrage.ErzeugeParameter("@viLieferschein", buchungsparameter.Lieferschein),
                _Abfrage.ErzeugeParameter("@vlNegativerBestandErlaubt", buchungsparameter.NegativerBestandErlaubt)
            };
        }

        /// <summary>
        /// Reads one record. KeyAaus and PosRef are read as byte. Buchungsdatum, KeyPers, BuchungOk
        /// and Status use nullable types, and Referenz a string. Menge is read as decimal and cast
        /// to int, which drops any fraction toward zero (2.7 becomes 2, -2.7 becomes -2) and throws
        /// OverflowException for values outside the int range.
        /// </summary>
        protected override BuchungsrueckgabewertFilialverschiebung _ErzeugeDatenObjektAus(
            IDataRecord datensatz)
        {
            return new BuchungsrueckgabewertFilialverschiebung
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
                Status = _ErmittleWert<decimal?>(datensatz, "wabe_Status"),
            };
        }

        #endregion
    }
}
