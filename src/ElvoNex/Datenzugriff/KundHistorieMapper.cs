/*
 * Loads a customer's sales history by calling the stored procedure Sp_Kund_Statistik with the
 * mandant and the customer key. Each returned record becomes a KundHistorie. HoleHistorie opens
 * the reader, lets the inherited _LiesDatenInListeAus fill a new list, and disposes the reader on
 * leaving the using block. No SQL statements are defined, and the save and delete parameter lists
 * throw NotImplementedException.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class KundHistorieMapper : DatenMapper<KundHistorie>, IKundHistorieMapper
    {
        /// <summary>
        /// Empty, so no key field is checked.
        /// </summary>
        protected override void _PruefeSchluesselFelder(KundHistorie element)
        {
        }

        public override KundHistorie ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Property names differ from the procedure's columns, which come from several tables;
            // for example, Verkaufsdatum is read from verk_verkauft and Modell from agru_bez.
            // Quantity, branch number and salesperson number arrive as decimal and are cast to
            // int, which drops any fraction toward zero: 2.9 gives 2 and -1.5 gives -1.
            var kundHistorie = new KundHistorie
            {
                Kundennr = _ErmittleWert<string>(datensatz, "Kundennr"),
                Kunde = _ErmittleWert<string>(datensatz, "Kunde"),
                Verkaufsdatum = _ErmittleWert<DateTime>(datensatz, "verk_verkauft"),
                Artikelnr = _ErmittleWert<string>(datensatz, "agru_anr"),
                Groesse = _ErmittleWert<string>(datensatz, "grps_druck"),
                Weite = _ErmittleWert<string>(datensatz, "weit_weite"),
                Modell = _ErmittleWert<string>(datensatz, "agru_bez"),
                Handelsmarke = _ErmittleWert<string>(datensatz, "trmk_bez"),
                Lieferant = _ErmittleWert<string>(datensatz, "lief_kurz"),
                Menge = (int)_ErmittleWert<decimal>(datensatz, "verk_menge"),
                VkSoll = _ErmittleWert<decimal>(datensatz, "verk_vk_soll"),
                VkAkt = _ErmittleWert<decimal>(datensatz, "verk_vk_akt"),
                VkIst = _ErmittleWert<decimal>(datensatz, "verk_vk_ist"),
                FilialNr = (int)_ErmittleWert<decimal>(datensatz, "fili_fili"),
                Filiale = _ErmittleWert<string>(datensatz, "fili_kurz"),
                VerkaeuferNr = (int)_ErmittleWert<decimal>(datensatz, "pers_pers"),
                Verkaeufer = _ErmittleWert<string>(datensatz, "pers_kurz"),
                Buchart = _ErmittleWert<byte>(datensatz, "bkor_buchart"),
                Herstellerartnr = _ErmittleWert<string>(datensatz, "bkor_lianr"),
            };

            return kundHistorie;
        }

        /// <summary>
        /// Empty: the history comes only from the stored procedure, not from generated statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        public IList<KundHistorie> HoleHistorie(ServerParameter parameter, int keyKund)
        {
            // The using block disposes the reader after the list is filled, and also when reading
            // throws.
            using (IDataReader reader = _ErstelleReaderFuerKundenhistorie(parameter, keyKund))
            {
                IList<KundHistorie> kundenhistorie = new List<KundHistorie>();
                _LiesDatenInListeAus(reader, kundenhistorie);
                return kundenhistorie;
            }
        }

        private IDataReader _ErstelleReaderFuerKundenhistorie(ServerParameter serverParameter, int keyKund)
        {
            IDataParameter[] parameter = _DefiniereParameterFuerKundenstatistik(serverParameter, keyKund);
            // Runs the procedure by its name rather than as command text.
            var reader = Abfragen.ErstelleReader(serverParameter, "Sp_Kund_Statistik", parameter, CommandType.StoredProcedure);
            return reader;
        }

        private IDataParameter[] _DefiniereParameterFuerKundenstatistik(ServerParameter parameter, int keyKund)
        {
            // The names @Mandant and @KeyKund have to match the procedure's declared parameters.
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant), Abfragen.ErzeugeParameter("@KeyKund", keyKund) };
        }

        #region Nich implementierter Code

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(KundHistorie element)
        {
            throw new NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(KundHistorie element)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
