using System;
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen
{
    /// <summary>
    /// Liest die Optionen des Mandanten aus der Tabelle opti.
    /// </summary>
    public class OptiImplementation : IOptiService
    {
        private const string _SqlSelectWert = @"SELECT opti_wert FROM dbo.opti WHERE opti_mandant = @Mandant AND opti_option = @Option";

        private readonly IAbfragenAusfuehrer _Abfragen = new AbfragenAusfuehrer();

        public void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            _Abfragen.Initialisiere(dbZugriff);
        }

        /// <summary>
        /// Gibt an, ob die Option den Wert 1 hat; ist sie nicht gesetzt, gilt die Vorgabe.
        /// </summary>
        public bool HoleBoolWertMitDefault(ServerParameter serverParameter, int option, bool vorgabe)
        {
            IDataParameter[] parameter =
            {
                _Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                _Abfragen.ErzeugeParameter("@Option", option)
            };
            object wert = _Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectWert, parameter);
            string text = wert == null || wert is DBNull ? null : Convert.ToString(wert).Trim();
            return string.IsNullOrEmpty(text) ? vorgabe : text == "1";
        }
    }
}
