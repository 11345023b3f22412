/*
 * Fills in the Transfereingang details of the shared WabeTabellenersteller sequence: the INSERT
 * text, the table name and the row-by-row insert of positions. The base class owns table creation
 * and removal. Compared with TabellenerstellerFilialverschiebung, each row also carries the bkor
 * and bebw numbers and KeyPers. A GUID drawn once in the constructor, together with a running
 * counter, forms each row's wabe_Referenz.
 */
using System;
using System.Data;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TabellenerstellerTransfereingang : WabeTabellenersteller<IBuchungsparameterTransfereingang>,
        ITabellenerstellerTransfereingang
    {
        private readonly Implementationen.IGuidErzeuger _GuidErzeuger;
        private Guid _GuidReferenz;
        /// <summary>
        /// Counter behind the last part of wabe_Referenz. It is pre-incremented per row and kept
        /// across runs of one instance, so a reused instance keeps counting.
        /// </summary>
        private int _LfdNr;

        public TabellenerstellerTransfereingang()
            : this(new Implementationen.GuidErzeuger())
        { }

        /// <summary>
        /// The base parameterless constructor runs first, so the executor stays null until the
        /// first run takes one from the factory.
        /// </summary>
        public TabellenerstellerTransfereingang(Implementationen.IGuidErzeuger guidErzeuger)
        {
            this._GuidErzeuger = guidErzeuger;
            this._InitialisiereSchluesselwerte();
        }

        public TabellenerstellerTransfereingang(IAbfragenAusfuehrer abfragenAusfuehrer, Implementationen.IGuidErzeuger guidErzeuger)
            : base(abfragenAusfuehrer)
        {
            this._GuidErzeuger = guidErzeuger;
            this._InitialisiereSchluesselwerte();
        }

        private void _InitialisiereSchluesselwerte()
        {
            this._GuidReferenz = _GuidErzeuger.ErzeugeGuid();
            this._LfdNr = 0;
        }

        /// <summary>
        /// Runs inside the base constructor before _GuidErzeuger is assigned, so it only stores
        /// text. The @-names must match those built in _ErzeugeParameter, and wabe_Status is the
        /// only column of the create script that is not filled.
        /// </summary>
        protected override void _ErstelleSqlInsert()
        {
            this._SqlInsert = @"
INSERT dbo.{1} (wabe_PCName, wabe_mandant, wabe_von_key_Fili, wabe_an_key_fili, wabe_key_agru, wabe_key_aaus, wabe_pos_ref, wabe_bkor_nummer, wabe_bebw_nummer, wabe_menge, wabe_budat, wabe_Key_Pers, wabe_Referenz, wabe_buchung_OK) 
    VALUES (@PCName, @Mandant, @VonKeyFili, @AnKeyfili, @KeyAgru, @KeyAaus, @PosRef, @BkorNummer, @BebwNummer, @Menge, @Budat, @KeyPers, @Referenz, @BuchungOK)";
        }

        protected override void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // A second ErzeugeGuid call, independent of _GuidReferenz, makes the table name
            // unique; the bare and bracketed forms feed the {0} and {1} markers.
            _TabellennameOhneKlammern = "__Transfereingang" + _GuidErzeuger.ErzeugeGuid();
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        protected override void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, string sqlInsert,
            IBuchungsparameterTransfereingang parameter)
        {
            // Rows are written in the order of Positionen, one round trip each; with no positions
            // the table stays empty.
            foreach (BuchungTransfereingangPosition position in parameter.Positionen)
            {
                _AbfragenAusfuehrer.FuehreStatementAus(
                    serverParameter,
                    sqlInsert,
                    _ErzeugeParameter(serverParameter, parameter.PcName, ++_LfdNr, position),
                    CommandType.Text);
            }
        }

        private IDataParameter[] _ErzeugeParameter(ServerParameter serverParameter, string pcName, int lfdNr, BuchungTransfereingangPosition position)
        {
            IDataParameter[] dataParameters = new IDataParameter[]
                                              {
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@PCName", pcName),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@VonKeyFili", position.VonKeyFiliale),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@AnKeyfili", position.AnKeyFiliale),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@KeyAgru", position.KeyAgru),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@KeyAaus", position.KeyAaus),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@PosRef", position.PosRef),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@BkorNummer", position.BkorNummer),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@BebwNummer", position.BkorBeBwNr),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@Menge", position.Menge),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@Budat", position.Buchungsdatum),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@KeyPers", position.KeyPers),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@Referenz", _ErstelleSchluesselAus(position.AnKeyFiliale, lfdNr)),
                                                  _AbfragenAusfuehrer.ErzeugeParameter("@BuchungOK", (int)0)
                                              };
            return dataParameters;
        }

        private string _ErstelleSchluesselAus(int keyFili, int lfdNr)
        {
            // For example, AnKeyFiliale 7 and row 1 give 7.0.0.<_GuidReferenz>.1; every key has
            // the two fixed zeros between the filiale and the GUID.
            string schluesselText = string.Format("{0}.0.0.{1}.{2}", keyFili, _GuidReferenz, lfdNr);

            return schluesselText;
        }
    }
}
