/*
 * Maps lkor rows to Lkor objects, and Lkor objects back to SQL parameters, for the generic
 * DatenMapper base. It supplies the select, insert, update and delete statements, the
 * column-to-field mapping, the key check and the validation step. It adds one query that sums
 * lkor_Punkte for one customer in the current Mandant. A record is identified by lkor_Nummer
 * together with lkor_mandant.
 */
using System;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LkorMapper: DatenMapper<Lkor>, ILkorMapper
    {
        /// <summary>
        /// An aggregate without GROUP BY yields exactly one row even when nothing matches, with a
        /// NULL sum in that case. That row carries only the lkor_Punkte column.
        /// </summary>
        private const string _SqlSelectFuerTreuepunkte = @"
SELECT SUM(lkor_Punkte) AS lkor_Punkte
  FROM dbo.lkor
WHERE lkor_mandant = @Mandant AND lkor_key_kund = @KeyKund";
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Parameter names differ by statement. The list query and the filter delete use
            // @Mandant, while the single-record statements use @LkorNummer and @LkorMandant,
            // matching the parameter methods below.
            _SqlSelectAlle    =  "SELECT * FROM dbo.lkor WHERE lkor_mandant = @Mandant";
            _SqlSelectEinen   =  @"SELECT * FROM lkor WHERE lkor_Nummer = @LkorNummer   AND lkor_mandant = @LkorMandant";
            _SqlDelete        =  @"DELETE FROM lkor WHERE lkor_Nummer = @LkorNummer   AND lkor_mandant = @LkorMandant";
            // Sets every data column except the two key columns, which appear only in the WHERE
            // clause.
            _SqlUpdate        =  @" UPDATE lkor    SET lkor_Referenz = @LkorReferenz,        lkor_Menge = @LkorMenge,        lkor_Punkte = @LkorPunkte,        lkor_Punkte_unger = @LkorPunkteUnger,        lkor_Buchart = @LkorBuchart,        lkor_Budat = @LkorBudat,        lkor_Check_Nummer = @LkorCheckNummer,        lkor_lexp = @LkorLexp,        lkor_VK_Wert = @LkorVKWert,        lkor_ausz_unger = @LkorAuszUnger,        lkor_ausz = @LkorAusz,        lkor_key_kund = @LkorKeyKund,        lkor_key_fili = @LkorKeyFili,        lkor_editor = @LkorEditor,        lkor_Editdat = @LkorEditdat WHERE lkor_Nummer = @LkorNummer   AND lkor_mandant = @LkorMandant";
            // lkor_Nummer is not in the column list, so element.lkor_nummer is not written on
            // insert.
            _SqlInsert        =  @"INSERT lkor (lkor_mandant, lkor_Referenz, lkor_Menge,   lkor_Punkte, lkor_Punkte_unger, lkor_Buchart, lkor_Budat,   lkor_Check_Nummer, lkor_lexp, lkor_VK_Wert, lkor_ausz_unger,   lkor_ausz, lkor_key_kund, lkor_key_fili, lkor_editor,   lkor_Editdat) VALUES (@LkorMandant, @LkorReferenz, @LkorMenge,   @LkorPunkte, @LkorPunkteUnger, @LkorBuchart, @LkorBudat,   @LkorCheckNummer, @LkorLexp, @LkorVKWert, @LkorAuszUnger,   @LkorAusz, @LkorKeyKund, @LkorKeyFili, @LkorEditor,   @LkorEditdat)";
            // Removes every lkor row of one Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM lkor WHERE lkor_mandant = @Mandant";
        }

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT lkor_mandant FROM dbo.lkor WHERE lkor_mandant = @Mandant";
        }

        /// <summary>
        /// Returns the first row of the sum query. If the executor returns null or no rows, it
        /// returns a new empty Lkor instead.
        /// </summary>
        public Lkor HoleTreuepunkteFuer(ServerParameter serverParameter, int keyKund)
        {
            IDataParameter[] parameterListe =
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyKund", keyKund)
            };
            var punkteFuerKunde = _FuehreSqlStatementAus(serverParameter, parameterListe, _SqlSelectFuerTreuepunkte);
            if (punkteFuerKunde != null && punkteFuerKunde.Any())
            {
                return punkteFuerKunde.First();
            }
            return new Lkor();
        }

        /// <summary>
        /// Copies the points just read into BestehendePunkte, so the loaded value stays available
        /// after lkor_punkte is changed.
        /// </summary>
        protected override Lkor _AktualisiereDatenobjektAus(IDataRecord datensatz, Lkor element)
        {
            element.BestehendePunkte = element.lkor_punkte;
            return element;
        }

        /// <summary>
        /// Only the Mandant is checked, so a zero lkor_nummer passes. The ArgumentException carries
        /// no message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Lkor element)
        {
            if (element.lkor_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Column names must match the reader, and the requested types must fit the columns.
        /// lkor_Check_Nummer and lkor_lexp are read as int?, so those fields can hold no value. The
        /// new object is marked Unveraendert.
        /// </summary>
        public override Lkor ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Lkor();
            element.lkor_nummer = _ErmittleWert<int>(datensatz, "lkor_Nummer");
            element.lkor_mandant = _ErmittleWert<byte>(datensatz, "lkor_mandant");
            element.lkor_referenz = _ErmittleWert<string>(datensatz, "lkor_Referenz");
            element.lkor_menge = _ErmittleWert<decimal>(datensatz, "lkor_Menge");
            element.lkor_punkte = _ErmittleWert<int>(datensatz, "lkor_Punkte");
            element.lkor_punkte_unger = _ErmittleWert<decimal>(datensatz, "lkor_Punkte_unger");
            element.lkor_buchart = _ErmittleWert<byte>(datensatz, "lkor_Buchart");
            element.lkor_budat = _ErmittleWert<DateTime>(datensatz, "lkor_Budat");
            element.lkor_check_nummer = _ErmittleWert<int?>(datensatz, "lkor_Check_Nummer");
            element.lkor_lexp = _ErmittleWert<int?>(datensatz, "lkor_lexp");
            element.lkor_vk_wert = _ErmittleWert<decimal>(datensatz, "lkor_VK_Wert");
            element.lkor_ausz_unger = _ErmittleWert<decimal>(datensatz, "lkor_ausz_unger");
            element.lkor_ausz = _ErmittleWert<decimal>(datensatz, "lkor_ausz");
            element.lkor_key_kund = _ErmittleWert<int>(datensatz, "lkor_key_kund");
            element.lkor_key_fili = _ErmittleWert<int>(datensatz, "lkor_key_fili");
            element.lkor_editor = _ErmittleWert<short>(datensatz, "lkor_editor");
            element.lkor_editdat = _ErmittleWert<DateTime>(datensatz, "lkor_Editdat");
            element.Status = ElementStatus.Unveraendert;
            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Lkor element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@LkorNummer", element.lkor_nummer),
                    Abfragen.ErzeugeParameter("@LkorMandant", element.lkor_mandant),
                    Abfragen.ErzeugeParameter("@LkorReferenz", element.lkor_referenz),
                    Abfragen.ErzeugeParameter("@LkorMenge", element.lkor_menge),
                    Abfragen.ErzeugeParameter("@LkorPunkte", element.lkor_punkte),
                    Abfragen.ErzeugeParameter("@LkorPunkteUnger", element.lkor_punkte_unger),
                    Abfragen.ErzeugeParameter("@LkorBuchart", element.lkor_buchart),
                    Abfragen.ErzeugeParameter("@LkorBudat", element.lkor_budat),
                    Abfragen.ErzeugeParameter("@LkorCheckNummer", element.lkor_check_nummer),
                    Abfragen.ErzeugeParameter("@LkorLexp", element.lkor_lexp),
                    Abfragen.ErzeugeParameter("@LkorVKWert", element.lkor_vk_wert),
                    Abfragen.ErzeugeParameter("@LkorAuszUnger", element.lkor_ausz_unger),
                    Abfragen.ErzeugeParameter("@LkorAusz", element.lkor_ausz),
                    Abfragen.ErzeugeParameter("@LkorKeyKund", element.lkor_key_kund),
                    Abfragen.ErzeugeParameter("@LkorKeyFili", element.lkor_key_fili),
                    Abfragen.ErzeugeParameter("@LkorEditor", element.lkor_editor),
                    Abfragen.ErzeugeParameter("@LkorEditdat", element.lkor_editdat)
                };
        }

        /// <summary>
        /// Only the two key values that the DELETE statement needs.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Lkor element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@LkorNummer", element.lkor_nummer),
                    Abfragen.ErzeugeParameter("@LkorMandant", element.lkor_mandant)
                };
        }

        /// <summary>
        /// A new LkorPruefung checks the element, and its result replaces the previous
        /// AktuelleFehlermeldungen.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Lkor element)
        {
            AktuelleFehlermeldungen = new LkorPruefung().Pruefe(element);
        }
    }
}
