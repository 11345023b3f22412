/*
 * Sends a single receipt position to a stored procedure as one flat list of scalar parameters,
 * with no temporary table. Execute is not overridden, so the SpAusfuehrer base class runs the call
 * using the procedure name from _SetzeSpAufruf and the array from _ErzeugeParameter, and it builds
 * the result. The class holds no state of its own; everything it sends comes from the server
 * parameters and the booking parameter object passed in.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Derives from SpAusfuehrer rather than SpAusfuehrerMitErgebnisErrorCode, and declares no
    /// fields.
    /// </summary>
    public class AusfuehrerKassenBonPositionen :
        SpAusfuehrer<IBuchungsparameterKassenBonPositionen, BuchungsergebnisKassenBonPositionen>,
        IAusfuehrerKassenBonPositionen
    {
        #region "Konstruktoren"

        /// <summary>
        /// The three constructors only forward to the matching base constructor. The choice decides
        /// whether the base receives nothing, an IDbZugriff or an IAbfragenAusfuehrer.
        /// </summary>
        public AusfuehrerKassenBonPositionen()
            : base()
        {
        }

        public AusfuehrerKassenBonPositionen(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        public AusfuehrerKassenBonPositionen(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        #endregion

        #region "Geschützte Methoden"

        /// <summary>
        /// The procedure named here receives all 62 values built in _ErzeugeParameter.
        /// </summary>
        protected override void _SetzeSpAufruf()
        {
            _SpAufruf = "dbo.Sp_ImpKassBonPos";
        }

        protected override IDataParameter[] _ErzeugeParameter(
            ServerParameter serverParameter,
            IBuchungsparameterKassenBonPositionen buchungsparameter)
        {
            // @Referenz and the five @Awal_ entries read from the lower-case properties referenz
            // and awal_*. The three values between them and @kabp_vk_ist use n, c and l prefixes,
            // in both the parameter name and the property.
            return new[]
            {
                _Abfrage.ErzeugeParameter("@kabp_mandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@kabp_key_fili", buchungsparameter.kabp_key_fili),
                _Abfrage.ErzeugeParameter("@kabp_kasse", buchungsparameter.kabp_kasse),
                _Abfrage.ErzeugeParameter("@kabp_key_kast", buchungsparameter.kabp_key_kast),
                _Abfrage.ErzeugeParameter("@kabp_bonnr", buchungsparameter.kabp_bonnr),
                _Abfrage.ErzeugeParameter("@kabp_bonpos", buchungsparameter.kabp_bonpos),
                _Abfrage.ErzeugeParameter("@kabp_key_pers", buchungsparameter.kabp_key_pers),
                _Abfrage.ErzeugeParameter("@kabp_bezeichnung", buchungsparameter.kabp_bezeichnung),
                _Abfrage.ErzeugeParameter("@kabp_posart", buchungsparameter.kabp_posart),
                _Abfrage.ErzeugeParameter("@kabp_warengrp", buchungsparameter.kabp_warengrp),
                _Abfrage.ErzeugeParameter("@kabp_anr", buchungsparameter.kabp_anr),
                _Abfrage.ErzeugeParameter("@kabp_key_agru", buchungsparameter.kabp_key_agru),
                _Abfrage.ErzeugeParameter("@kabp_key_aaus", buchungsparameter.kabp_key_aaus),
                _Abfrage.ErzeugeParameter("@kabp_pos_ref", buchungsparameter.kabp_pos_ref),
                _Abfrage.ErzeugeParameter("@kabp_groesse", buchungsparameter.kabp_groesse),
                _Abfrage.ErzeugeParameter("@kabp_menge", buchungsparameter.kabp_menge),
                _Abfrage.ErzeugeParameter("@kabp_vk_soll", buchungsparameter.kabp_vk_soll),
                _Abfrage.ErzeugeParameter("@kabp_vk_akt", buchungsparameter.kabp_vk_akt),
                _Abfrage.ErzeugeParameter("@kabp_rabatt", buchungsparameter.kabp_rabatt),
                _Abfrage.ErzeugeParameter("@kabp_mwst", buchungsparameter.kabp_mwst),
                _Abfrage.ErzeugeParameter("@kabp_gesamt", buchungsparameter.kabp_gesamt),
                _Abfrage.ErzeugeParameter("@kabp_redgru", buchungsparameter.kabp_redgru),
                _Abfrage.ErzeugeParameter("@kabp_reklgru", buchungsparameter.kabp_reklgru),
                _Abfrage.ErzeugeParameter("@kabp_set", buchungsparameter.kabp_set),
                _Abfrage.ErzeugeParameter("@kabp_eingabe", buchungsparameter.kabp_eingabe),
                _Abfrage.ErzeugeParameter("@kabp_status", buchungsparameter.kabp_status),
                _Abfrage.ErzeugeParameter("@kabp_fehler", buchungsparameter.kabp_fehler),
                _Abfrage.ErzeugeParameter("@kabp_rabatt_betrag", buchungsparameter.kabp_rabatt_betrag),
                _Abfrage.ErzeugeParameter("@kabp_mwst_betrag", buchungsparameter.kabp_mwst_betrag),
                _Abfrage.ErzeugeParameter("@kabp_datumbis", buchungsparameter.kabp_datumbis),
                _Abfrage.ErzeugeParameter("@kabp_memo1", buchungsparameter.kabp_memo1),
                _Abfrage.ErzeugeParameter("@kabp_memo2", buchungsparameter.kabp_memo2),
                _Abfrage.ErzeugeParameter("@kabp_editor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@kabp_editdat", buchungsparameter.kabp_editdat),
                _Abfrage.ErzeugeParameter("@kabp_vkakt_hauswaer", buchungsparameter.kabp_vkakt_hauswaer),
                _Abfrage.ErzeugeParameter("@kabp_vksoll_hauswaer", buchungsparameter.kabp_vksoll_hauswaer),
                _Abfrage.ErzeugeParameter("@Referenz", buchungsparameter.referenz),
                _Abfrage.ErzeugeParameter("@Awal_key_fili", buchungsparameter.awal_key_fili),
                _Abfrage.ErzeugeParameter("@Awal_kasse", buchungsparameter.awal_kasse),
                _Abfrage.ErzeugeParameter("@Awal_key_kast", buchungsparameter.awal_key_kast),
                _Abfrage.ErzeugeParameter("@Awal_BonNr", buchungsparameter.awal_bonnr),
                _Abfrage.ErzeugeParameter("@Awal_BonPos", buchungsparameter.awal_bonpos),
                _Abfrage.ErzeugeParameter("@nKabpAgruPrwert", buchungsparameter.nKabpAgruPrwert),
                _Abfrage.ErzeugeParameter("@cKabpAgruPrae", buchungsparameter.cKabpAgruPrae),
                _Abfrage.ErzeugeParameter("@lPraemienberechnet", buchungsparameter.lPraemienberechnet),
                _Abfrage.ErzeugeParameter("@kabp_vk_ist", buchungsparameter.kabp_vk_ist),
                _Abfrage.ErzeugeParameter("@kabp_vkist_hauswaer", buchungsparameter.kabp_vkist_hauswaer),
                _Abfrage.ErzeugeParameter("@kabp_rundung", buchungsparameter.kabp_rundung),
                _Abfrage.ErzeugeParameter("@kabp_rundung_mwst", buchungsparameter.kabp_rundung_mwst),
                _Abfrage.ErzeugeParameter("@kabp_vkist_gesamt", buchungsparameter.kabp_vkist_gesamt),
                _Abfrage.ErzeugeParameter("@kabp_mwst_gesamt", buchungsparameter.kabp_mwst_gesamt),
                _Abfrage.ErzeugeParameter("@kabp_vk_vksoll", buchungsparameter.kabp_vk_vksoll),
                _Abfrage.ErzeugeParameter("@kabp_direktbuchung", buchungsparameter.kabp_direktbuchung),
                _Abfrage.ErzeugeParameter("@kabp_zugabe", buchungsparameter.kabp_zugabe),
                _Abfrage.ErzeugeParameter("@kabp_tbst_was", buchungsparameter.kabp_tbst_was),
                _Abfrage.ErzeugeParameter("@kabp_tbst_wo", buchungsparameter.kabp_tbst_wo),
                _Abfrage.ErzeugeParameter("@kabp_hat_ersatz", buchungsparameter.kabp_hat_ersatz),
                _Abfrage.ErzeugeParameter("@kabp_retourennummer", buchungsparameter.kabp_retourennummer),
                _Abfrage.ErzeugeParameter("@kabp_lagerretoure", buchungsparameter.kabp_lagerretoure),
                _Abfrage.ErzeugeParameter("@kabp_gwv", buchungsparameter.kabp_gwv),
                _Abfrage.ErzeugeParameter("@kabp_mwst_typ", buchungsparameter.kabp_mwst_typ),
                _Abfrage.ErzeugeParameter("@kabp_basispreis", buchungsparameter.kabp_basispreis)
            };
        }

        #endregion
    }
}
