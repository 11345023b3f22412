/*
 * Calls the stored procedure that applies a property change to stock, through a generic base class
 * that is given the parameter interface and a result type whose only member is a Buchungsfehler
 * error object. The two overrides supply what differs per procedure: the schema-qualified
 * procedure name and the parameter array. Client and editor come from the server parameters, and
 * every other value comes from the booking parameter.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    /// <summary>Aufrufer der swr Prozedur zur Eigenschaftsänderung Bestand aktualisieren.</summary>
    public class AusfuehrerSwrUpdateBkorBestand
        : SpAusfuehrerMitErgebnisErrorCode<IBuchungsparameterUpdateBkorBestand, BuchungsergebnisUpdateBkorBestand>
    {
        #region Methoden

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorBestand.</summary>
        public AusfuehrerSwrUpdateBkorBestand()
        {
        }

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorBestand.</summary>
        /// <param name="dbZugriff">Der Datenbankzugriff.</param>
        public AusfuehrerSwrUpdateBkorBestand(IDbZugriff dbZugriff)
            : base(dbZugriff)
        {
        }

        /// <summary>Initialisiert den AusfuehrerSwrUpdateBkorBestand.</summary>
        /// <param name="abfrage">Der AbfragenAusfuehrer.</param>
        public AusfuehrerSwrUpdateBkorBestand(IAbfragenAusfuehrer abfrage)
            : base(abfrage)
        {
        }

        /// <summary>Setzt den StoreProzedur-Aufruf</summary>
        protected override void _SetzeSpAufruf()
        {
            // The procedure's declared parameters must match the names built in _ErzeugeParameter,
            // so changing this name means checking those too.
            _SpAufruf = "dbo.SWR_Update_bkor_Bestand";
        }

        /// <summary>Erzeugt die Parameter des SP-Aufrufs.</summary>
        /// <param name="serverParameter">Die Server-Parameter.</param>
        /// <param name="buchungsparameter">Der Buchungsparameter.</param>
        /// <returns>Die Parameter.</returns>
        protected override IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, IBuchungsparameterUpdateBkorBestand buchungsparameter)
        {
            // Seven parameters are bound by name, so each name must match the procedure's. The
            // flag BestandAktualisieren is passed as @vlBuchen, and the singular Karteikarte
            // property feeds @vlKarteikarten.
            return new[]
            {
                _Abfrage.ErzeugeParameter("@viMandant", serverParameter.Mandant),
                _Abfrage.ErzeugeParameter("@viEditor", serverParameter.Editor),
                _Abfrage.ErzeugeParameter("@viKeyAgru", buchungsparameter.KeyAgru),
                _Abfrage.ErzeugeParameter("@viKeyAaus", buchungsparameter.KeyAaus),
                _Abfrage.ErzeugeParameter("@vlEtiketten", buchungsparameter.Etiketten),
                _Abfrage.ErzeugeParameter("@vlKarteikarten", buchungsparameter.Karteikarte),
                _Abfrage.ErzeugeParameter("@vlBuchen", buchungsparameter.BestandAktualisieren)
            };
        }
        #endregion
    }
}
