/*
 * Runs the stored procedure dbo.SWR_Warenbewegung_Transfer_Ausg_IPOS_Ohne_Wabe as a subclass of
 * AusfuehrerFilialverschiebungbasis. Execute checks its inputs and has _Tabellenersteller create
 * and fill a temporary table. It then builds a parameter array that passes that table's name and
 * runs the call. _ErzeugeDatenObjektAus turns the result rows into
 * BuchungsrueckgabewertFilialverschiebung objects. The procedure is handed a table name, so the
 * table has to be filled before the call, and the steps in Execute must keep their order.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AusfuehrerTransferausgang : AusfuehrerFilialverschiebungbasis
    {
        #region Konstruktoren

        public AusfuehrerTransferausgang()
        {
        }

        public AusfuehrerTransferausgang(IAbfragenAusfuehrer abfrage) : base(abfrage)
        {
        }

        public AusfuehrerTransferausgang(IDbZugriff dbZugriff) : base(dbZugriff)
        {
        }

        /// <summary>
        /// The three-argument overloads also pass an error-code translator and the table builder to
        /// the base; the shorter overloads pass only the database access or the query executor.
        /// </summary>
        public AusfuehrerTransferausgang(IDbZugriff dbZugriff, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerFilialverschiebung tabellenersteller) :
            base(dbZugriff, uebersetzer, tabellenersteller)
        {
        }

        public AusfuehrerTransferausgang(IAbfragenAusfuehrer abfrage, IErrorCodeUebersetzer uebersetzer, ITabellenerstellerFilialverschiebung tabellenersteller) :
            base(abfrage, uebersetzer, tabellenersteller)
        {
        }
        #endregion

        #region Overrides of SpAusfuehrer<IBuchungsparameterFilialverschiebung,BuchungsergebnisFilialverschiebung>

        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.SWR_Warenbewegung_Transfer_Ausg_IPOS_Ohne_Wabe";
        }

        /// <summary>
        /// Overrides the whole run so the temporary table is filled between checking the parameters
        /// and building them. Building the parameters after the table means Tabellenname refers to
        /// the table just created.
        /// </summary>
        public override BuchungsergebnisFilialverschiebung Execute(ServerParameter serverParameter, IBuchungsparameterFilialverschiebung parameter)
        {
            _PruefeParameter(serverParameter, parameter);

            _BereiteBuchungVor(serverParameter, parameter);
            var parameterObjekte = _ErzeugeParameter(serverParameter, parameter);
            return _FuehreAufrufDurch(serverParameter, parameterObjekte);
        }

        /// <summary>
        /// Creates and fills the temporary table from parameter, using the server context and the
        /// shared _DbZugriff.
        /// </summary>
        private void _BereiteBuchungVor(ServerParameter serverParameter, IBuchungsparameterFilialverschiebung parameter)
        {
            _Tabellenersteller.ErstelleUndFuelleTemporaereTabelle(serverParameter, _DbZugriff, parameter);
        }
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterFilialverschiebung buchungsparameter)
        {
            // @vcTableName carries the name of the temporary table from _BereiteBuchungVor.
            // @vlErstverteilung is always sent as false by this class.
            return new[]
                       {
                           _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                           _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                           _Abfrage.ErzeugeParameter("@vcTableName", _Tabellenersteller.Tabellenname),
                           _Abfrage.ErzeugeParameter("@viKzLieferscheinDruck", buchungsparameter.Lieferschein),
                           _Abfrage.ErzeugeParameter("@vlNegativerBestandErlaubt", buchungsparameter.NegativerBestandErlaubt),
                           _Abfrage.ErzeugeParameter("@vlErstverteilung", false)
                       };
        }

        /// <summary>
        /// Maps one result row. Menge is read as decimal and cast to int, which drops the fraction
        /// toward zero, e.g. 2.9 becomes 2 and -2.9 becomes -2. KeyAaus and PosRef are read as
        /// byte. Buchungsdatum, KeyPers, BuchungOk and Status are read as nullable types.
        /// </summary>
        protected override BuchungsrueckgabewertFilialverschiebung _ErzeugeDatenObjektAus(IDataRecord datensatz)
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
                           Status = _ErmittleWert<decimal?>(datensatz, "wabe_Status")
                       };
        }

        #endregion
    }
}
