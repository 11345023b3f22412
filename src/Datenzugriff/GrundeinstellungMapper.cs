/*
 * Runs two mandant-wide operations against the database instead of mapping Grundeinstellung rows.
 * One executes the stored procedure SWR_Verteile_Dispos_von_Filiale0 as command text; the other
 * counts abes rows with a positive transfer quantity. Both build their own parameter arrays from
 * the server parameters and call Abfragen directly.
 */
using System;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public class GrundeinstellungMapper : DatenMapper<Grundeinstellung>, IGrundeinstellungMapper
    {
        private string _SqlVerschiebeDisposVonFiliale0;
        private string _SqlArtikelImTransferkonto;

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Both statements are plain command text, so the procedure is invoked through EXEC
            // with @Mandant and @Editor given positionally.
            _SqlVerschiebeDisposVonFiliale0 = @"EXEC dbo.SWR_Verteile_Dispos_von_Filiale0 @Mandant, @Editor";
            _SqlArtikelImTransferkonto = @"SELECT COUNT(*) AS Anzahl FROM dbo.abes WHERE abes_mandant = @Mandant AND abes_m_transfer > 0";
        }

        public void VerschiebeDisposVonFiliale0(ServerParameter serverParameter)
        {
            var paras = new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@Editor", serverParameter.Editor)
                };

            // Runs the procedure for its effect only; no result is read back.
            Abfragen.FuehreStatementAus(serverParameter, _SqlVerschiebeDisposVonFiliale0, paras, CommandType.Text);
        }

        public bool ArtikelSindImTransferkonto(ServerParameter serverParameter)
        {
            var paras = new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@Mandant",serverParameter.Mandant)
                };

            object anzahlTransferkontoArtikel = Abfragen.ErmittleWertAusStatement(serverParameter, _SqlArtikelImTransferkonto, paras, CommandType.Text);

            // COUNT(*) comes back as an int, which the unboxing cast expects. For example, 3
            // matching rows give true and 0 give false.
            return ((int)anzahlTransferkontoArtikel != 0);
        }

        #region Nicht implementierter Code

        protected override void _PruefeSchluesselFelder(Grundeinstellung element) { /* do nothing */ }

        public override Grundeinstellung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Grundeinstellung element)
        {
            throw new NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Grundeinstellung element)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
