/*
 * Calls the stored procedure that applies a property change to the dispo stock. It has the same
 * structure as the stock variant: a generic base class, a result type carrying only a
 * Buchungsfehler, and two overrides. These overrides give the procedure name and build the
 * parameters from the server parameters (client, editor) and the booking parameter.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    /// <summary>Aufrufer der swr Prozedur zur Eigenschaftsänderung Dispo-Bestand aktualisieren.</summary>
    public class AusfuehrerSwrUpdateBkorDispo
        : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterUpdateBkorDispo, BuchungsergebnisUpdateBkorDispo>
    {
        #region Methoden

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorDispo.</summary>
        public AusfuehrerSwrUpdateBkorDispo()
        {
        }

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorDispo.</summary>
        /// <param name="dbZugriff">Der Datenbankzugriff.</param>
        public AusfuehrerSwrUpdateBkorDispo(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorDispo.</summary>
        /// <param name="abfrage">Der AbfragenAusfuehrer.</param>
        public AusfuehrerSwrUpdateBkorDispo(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>Setzt den StoreProzedur-Aufruf</summary>
        protected override void _SetzeSpAufruf()
        {
            // The parameter names built below are tied to this procedure, so renaming either side
            // alone breaks the binding.
            _SpAufruf = "dbo.SWR_Update_bkor_Dispo";
        }

        /// <summary>Erzeugt die Parameter des SP-Aufrufs.</summary>
        /// <param name="serverParameter">Die Server-Parameter.</param>
        /// <param name="buchungsparameter">Der Buchungsparameter.</param>
        /// <returns>Die Parameter.</returns>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterUpdateBkorDispo buchungsparameter)
        {
            // These names lack the vi/vl prefixes of the stock variant except for the first three,
            // so the two arrays cannot be swapped. The flag DispoAktualisieren is passed as
            // @lBuchen.
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@KeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@lEtiketten", buchungsparameter.Etiketten),
                _Abfrage.ErzeugeParameter("@lKarteikarten", buchungsparameter.Karteikarte),
                _Abfrage.ErzeugeParameter("@lBuchen", buchungsparameter.DispoAktualisieren)
            };
        }
        #endregion
    }
}
