/*
 * Searches the receipt lines of table kabp for one client: a single search text is matched with
 * LIKE against the receipt number, the article number and the description, and the hits come back
 * ordered by branch, till, receipt number and position. HoleAlleFuerSuchText checks the server
 * parameters, initialises the mapper, binds client and search text and runs the statement; each
 * row becomes a KabpSuche marked unchanged.
 */
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht Positionen der Kassenbons über Bonnummer, Artikelnummer oder Bezeichnung.
    /// </summary>
    public class KabpSucheMapper : DatenMapper<KabpSuche>, IKabpSucheMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The receipt number is numeric, so it is converted to VARCHAR to be compared with the
            // same LIKE pattern as the text columns; a row is a hit if any of the three columns
            // matches. The statement has no TOP clause, so every matching line of the client is
            // returned.
            _SqlSelectSuchergebnis = @"
SELECT kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos, kabp_anr, kabp_bezeichnung, kabp_menge, kabp_vkist_gesamt, kabp_editdat
  FROM dbo.kabp
 WHERE kabp_mandant = @Mandant
   AND (CONVERT(VARCHAR, kabp_bonnr) LIKE @SuchText OR kabp_anr LIKE @SuchText OR kabp_bezeichnung LIKE @SuchText)
 ORDER BY kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos";
        }

        public ObservableCollection<KabpSuche> HoleAlleFuerSuchText(ServerParameter parameter, string suchText)
        {
            // Checks the server parameters before any of their values, such as the client, are
            // read.
            _PruefeServerParameter(parameter);
            _Initialisiere();
            IDataParameter[] parameterliste =
            {
                Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                Abfragen.ErzeugeParameter("@SuchText", suchText.ErsetzeSuchplatzhalter())
            };
            // Runs the search statement with the client and the prepared search text.
            return _FuehreSqlStatementAus(parameter, parameterliste, _SqlSelectSuchergebnis);
        }

        public override KabpSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Quantity, total sale price and edit date are read as nullable types, so NULL columns
            // stay null instead of turning into zero; the new object is marked unchanged.
            return new KabpSuche
            {
                kabp_mandant = _ErmittleWert<byte>(datensatz, "kabp_mandant"),
                kabp_key_fili = _ErmittleWert<int>(datensatz, "kabp_key_fili"),
                kabp_kasse = _ErmittleWert<byte>(datensatz, "kabp_kasse"),
                kabp_bonnr = _ErmittleWert<int>(datensatz, "kabp_bonnr"),
                kabp_bonpos = _ErmittleWert<int>(datensatz, "kabp_bonpos"),
                kabp_anr = _ErmittleWert<string>(datensatz, "kabp_anr"),
                kabp_bezeichnung = _ErmittleWert<string>(datensatz, "kabp_bezeichnung"),
                kabp_menge = _ErmittleWert<int?>(datensatz, "kabp_menge"),
                kabp_vkist_gesamt = _ErmittleWert<decimal?>(datensatz, "kabp_vkist_gesamt"),
                kabp_editdat = _ErmittleWert<System.DateTime?>(datensatz, "kabp_editdat"),
                Status = ElementStatus.Unveraendert
            };
        }
    }
}
