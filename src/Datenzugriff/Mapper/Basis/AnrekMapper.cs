/*
 * Varies AnreMapper so that its three text columns are stored encrypted in the table anrek. Reads
 * wrap each column in DECRYPTBYKEY and a varchar cast, and writes wrap each parameter in
 * ENCRYPTBYKEY. These fragments go to the base class's statement builders in place of plain column
 * names. List loading uses an encryption-aware list processor given the helper's key open and
 * close statements, and every statement passes through the helper after the base adjustment.
 */
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using ElvoNex.Backend.Basis;
using ElvoNex.Tools.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class AnrekMapper : AnreMapper
    {
        #region Private Konstanten

        private const string _PlatzhalterAnreKurz = "CAST(DECRYPTBYKEY(anre_Kurz) AS varchar(12))";
        private const string _PlatzhalterAnreKopf = "CAST(DECRYPTBYKEY(anre_Kopf) AS varchar(15))";
        private const string _PlatzhalterAnreBrief = "CAST(DECRYPTBYKEY(anre_Brief) AS varchar(50))";
        /// <summary>
        /// SQL Server encrypts each value with the key found by name via Key_Guid; the parameter
        /// names must match those created for saving.
        /// </summary>
        private const string _PlatzhalterParameterAnreKurz = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AnreKurz)";
        private const string _PlatzhalterParameterAnreKopf = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AnreKopf)";
        private const string _PlatzhalterParameterAnreBrief = "ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), @AnreBrief)";
        private const string _PlatzhalterTabelleAnre = "anrek";

        #endregion Private Konstanten

        #region Methoden

        /// <summary>
        /// All seven statements target anrek; the salutation-key select receives only the decrypted
        /// short column.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterAnreKurz, _PlatzhalterAnreKopf, _PlatzhalterAnreBrief, _PlatzhalterTabelleAnre);
            _SqlSelectEinen = _DefiniereSqlSelectEinenStatement(_PlatzhalterAnreKurz, _PlatzhalterAnreKopf, _PlatzhalterAnreBrief, _PlatzhalterTabelleAnre);
            _SqlUpdate = _DefiniereSqlUpdateStatement(_PlatzhalterTabelleAnre, _PlatzhalterParameterAnreKurz, _PlatzhalterParameterAnreKopf, _PlatzhalterParameterAnreBrief);
            _SqlInsert = _DefiniereSqlInsertStatement(_PlatzhalterTabelleAnre, _PlatzhalterParameterAnreKurz, _PlatzhalterParameterAnreKopf, _PlatzhalterParameterAnreBrief);
            _SqlDelete = _DefiniereSqlDeleteStatement(_PlatzhalterTabelleAnre);
            _SqlDeleteFuerFilter = _DefiniereSqlDeleteFuerFilterStatement(_PlatzhalterTabelleAnre);
            _SqlSelectSchluesselFuerDieAnrede = _DefiniereSqlSelectSchluesselFuerAnrede(_PlatzhalterAnreKurz, _PlatzhalterTabelleAnre);
        }

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            // Each call of this factory builds a new DatenEncMapperListenVerarbeitung wired to
            // this mapper's queries, its filter loader and the key open and close SQL; the factory
            // is assigned before the base initialisation runs.
            _ErzeugeListenVerarbeitung = () =>
            {
                var listenVerarbeitung = new DatenEncMapperListenVerarbeitung<Anre>();
                listenVerarbeitung.Abfrage = Abfragen;
                listenVerarbeitung.HoleAlleFuerFilter = _HoleAlleFuerFilter;
                listenVerarbeitung.SqlKeyOpen = EncryptionMapperHelper.SqlKeyOpen;
                listenVerarbeitung.SqlKeyClose = EncryptionMapperHelper.SqlKeyClose;
                return listenVerarbeitung;
            };

            base.InitialisiereMapper(dbZugriff);
        }

        protected override string _PasseStatementAn(string statement)
        {
            string ergebnis = base._PasseStatementAn(statement);
            return EncryptionMapperHelper.PasseStatementAn(ergebnis);
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Anre element)
        {
            var parameterliste = new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@AnreAnre", element.anre_anre),
                Abfragen.ErzeugeParameter("@AnreMandant", element.anre_mandant),
                Abfragen.ErzeugeStringParameter("@AnreKurz", element.anre_kurz, DbType.AnsiString, 12),
                Abfragen.ErzeugeStringParameter("@AnreKopf", element.anre_kopf, DbType.AnsiString, 15),
                Abfragen.ErzeugeStringParameter("@AnreBrief", element.anre_brief, DbType.AnsiString, 50),
                Abfragen.ErzeugeParameter("@AnreEditor", element.anre_editor),
                Abfragen.ErzeugeParameter("@AnreEditdat", element.anre_editdat),
                Abfragen.ErzeugeParameter("@AnreImporttyp", element.anre_importtyp),
            };

            return parameterliste;
        }
        #endregion Methoden
    }
}
