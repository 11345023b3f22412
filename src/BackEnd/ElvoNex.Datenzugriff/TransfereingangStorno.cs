/*
 * Fills a uniquely named temporary table with one row per position of an
 * IBuchungsparameterTransfereingangStorno, on top of the WabeTabellenersteller base. Each instance
 * draws one GUID at construction as a shared reference and keeps a running counter. Every inserted
 * row therefore gets a reference key built from AnKeyFiliale, that GUID and the next counter
 * value. The table name uses a second, separately drawn GUID. Quantities are negated when the
 * parameter object sets IstEmpfangStornoOhneTransferkonto, and each row is written with @BuchungOK
 * 0.
 */
using System;
using System.Data;
using ElvoNex.Datenzugriff.Implementationen;
using ElvoNex.Resourcen;
using ElvoNex.Tools.Methoden;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TabellenerstellerTransfereingangStorno : WabeTabellenersteller<IBuchungsparameterTransfereingangStorno>,
                           ITabellenerstellerTransfereingangStorno
    {
        /// <summary>
        /// Source of both the per-instance reference GUID and the table-name GUID; the
        /// parameterless constructor passes a new GuidErzeuger.
        /// </summary>
        private readonly IGuidErzeuger _GuidErzeuger;
        /// <summary>
        /// Drawn once per instance, so every row this instance writes shares it in its reference
        /// key.
        /// </summary>
        private Guid _GuidReferenz;
        /// <summary>
        /// Running row number. Only _InitialisiereSchluesselwerte sets it to 0, so it keeps rising
        /// across all positions and all calls on one instance.
        /// </summary>
        private int _LfdNr;

        public TabellenerstellerTransfereingangStorno() : this(new GuidErzeuger())
        {
        }

        /// <summary>
        /// Relies on the base class's parameterless constructor.
        /// </summary>
        public TabellenerstellerTransfereingangStorno(IGuidErzeuger guidErzeuger)
        {
            _GuidErzeuger = guidErzeuger;
            // Both constructors that do not delegate call this, so each instance starts with its
            // own reference GUID and a counter of 0.
            _InitialisiereSchluesselwerte();
        }

        public TabellenerstellerTransfereingangStorno(IAbfragenAusfuehrer abfragenAusfuehrer,
                                                      IGuidErzeuger guidErzeuger)
            : base(abfragenAusfuehrer)
        {
            _GuidErzeuger = guidErzeuger;
            _InitialisiereSchluesselwerte();
        }

        private void _InitialisiereSchluesselwerte()
        {
            _GuidReferenz = _GuidErzeuger.ErzeugeGuid();
            _LfdNr = 0;
        }

        protected override void _ErstelleSqlInsert()
        {
            // {1} is a composite-format placeholder for the table name. The wabe_ columns and @
            // names here must match the parameters built in _ErzeugeParameter.
            _SqlInsert =
                @"
INSERT dbo.{1} (wabe_PCName, wabe_Referenz, wabe_mandant, wabe_von_key_Fili, wabe_an_key_fili, wabe_key_agru, wabe_key_aaus, wabe_pos_ref, wabe_menge, wabe_budat, wabe_buchung_OK, wabe_bkor_nummer, wabe_bebw_nummer, wabe_Key_Pers) 
    VALUES (@PCName, @Referenz, @Mandant, @VonKeyFili, @AnKeyfili, @KeyAgru, @KeyAaus, @PosRef, @Menge, @Budat, @BuchungOK, @BkorNummer, @BebwNummer, @KeyPers)";
        }

        protected override void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // A new GUID is drawn on each call, independent of _GuidReferenz, so each call yields
            // a different name. The bracketed form quotes the name for SQL because the GUID text
            // contains hyphens.
            _TabellennameOhneKlammern = "__TransfereingangStorno" + _GuidErzeuger.ErzeugeGuid();
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        protected override void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter,
                                                                        string sqlInsert,
                                                                        IBuchungsparameterTransfereingangStorno parameter)
        {
            // Runs one INSERT statement per position, each with its own parameter set.
            foreach (var pos in parameter.Positionen)
            {
                // Pre-increment: the first position of a new instance gets 1, the next 2, and a
                // later call continues from the last number used.
                var lfdNr = ++_LfdNr;
                _AbfragenAusfuehrer.FuehreStatementAus(serverParameter,
                                                                  sqlInsert,
                                                                  _ErzeugeParameter(serverParameter,
                                                                                    parameter.PcName,
                                                                                    lfdNr,
                                                                                    pos,
                                                                                    parameter.
                                                                                        IstEmpfangStornoOhneTransferkonto),
                                                                  CommandType.Text);
            }
        }

        /// <summary>
        /// Builds the full parameter set for one row, taking the mandant from serverParameter and
        /// everything else from the position or the arguments.
        /// </summary>
        private IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter,
                                                   string pcName,
                                                   int lfdNr,
                                                   BuchungTransfereingangPosition position,
                                                   bool istEmpfangStornoOhneTransferkonto)
        {
            // @Menge is negated when istEmpfangStornoOhneTransferkonto is set, so a position with
            // Menge 5 is written as -5, otherwise as 5. @BuchungOK is always 0.
            var parameter = new[]
                            {
                                _AbfragenAusfuehrer.ErzeugeParameter("@VonKeyFili", position.VonKeyFiliale),
                                _AbfragenAusfuehrer.ErzeugeParameter("@AnKeyfili", position.AnKeyFiliale),
                                _AbfragenAusfuehrer.ErzeugeParameter("@KeyAgru", position.KeyAgru),
                                _AbfragenAusfuehrer.ErzeugeParameter("@KeyAaus", position.KeyAaus),
                                _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", position.PosRef),
                                _AbfragenAusfuehrer.ErzeugeParameter("@BkorNummer", position.BkorNummer),
                                _AbfragenAusfuehrer.ErzeugeParameter("@BebwNummer", position.BkorBeBwNr),
                                _AbfragenAusfuehrer.ErzeugeParameter("@Menge",
                                                                     istEmpfangStornoOhneTransferkonto
                                                                         ? position.Menge*-1
                                                                         : position.Menge),
                                _AbfragenAusfuehrer.ErzeugeParameter("@Budat", position.Buchungsdatum),
                                _AbfragenAusfuehrer.ErzeugeParameter("@KeyPers", position.KeyPers),
                                _AbfragenAusfuehrer.ErzeugeParameter("@Referenz",
                                                                     _ErstelleSchluesselAus(position.AnKeyFiliale,
                                                                                            lfdNr)),
                                _AbfragenAusfuehrer.ErzeugeParameter("@PCName", pcName),
                                _AbfragenAusfuehrer.ErzeugeParameter("@BuchungOK", 0),
                                _AbfragenAusfuehrer.ErzeugeParameter("@Mandant", serverParameter.Mandant)
                            };
            return parameter;
        }

        /// <summary>
        /// Produces '&lt;keyFili&gt;.0.0.&lt;guid&gt;.&lt;lfdNr&gt;'; for keyFili 12 and lfdNr 3
        /// the result is '12.0.0.' followed by the instance GUID and '.3'.
        /// </summary>
        private string _ErstelleSchluesselAus(int keyFili, int lfdNr)
        {
            return
                string.Format("{0}.0.0.{1}.{2}", keyFili, _GuidReferenz, lfdNr);
        }
    }
}
