using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// DatenmapperAdapter für das AeanAnzeigeMapper.
    /// </summary>
    public class AeanAnzeigeMapper : DatenMapper<AeanAnzeige>, IAeanAnzeigeMapper
    {
        #region Felder

        /// <summary>
        /// Number of EANs per IN list in the duplicate check. The list is split into groups of this
        /// size, and each group becomes its own IN clause, joined by OR. Example: five EANs give
        /// groups of 2, 2 and 1.
        /// </summary>
        private const int _AnzahlAeanJeFilter = 2;

        /// <summary>
        /// Alle Barcodes für den übergebenen Artikel holen.
        /// </summary>
        private string _SelectHoleBarcodesFuer;

        /// <summary>
        /// Barcode auf doppelte Eintragungen prüfen.
        /// Der übergebene Barcode kann aber für dieselben Schlüssel sein.
        /// </summary>
        private string _SelectPruefeAufDoppelteEans;

        #endregion

        #region Methoden

        /// <summary>
        /// Holt alle Barcodes für den übergebenen Artikel.
        /// Es wird auch ein anderes Kennzeichen mit geholt, ob es ein EDI-Artikel ist.
        /// Dabei werden alle Barcodes zurückgegeben, auch wenn sie von einem
        /// anderen Lieferanten sind.
        /// </summary>
        /// <param name="serverParameter">Server Parameter.</param>
        /// <param name="keyAgru">Artikelschlüssel.</param>
        /// <param name="keyAaus">Auszeichnungsschlüssel.</param>
        /// <returns>Gefundene Barcodes.</returns>
        public ObservableCollection<AeanAnzeige> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // Validation has to run first, because building the parameters reads
            // serverParameter.Mandant.
            _PruefeParameter(serverParameter, keyAgru, keyAaus);
            IDataParameter[] parameterListe = _ErzeugeAbfrageParameter(serverParameter, keyAgru, keyAaus);

            // agru drives this query through LEFT JOINs. An existing article without barcodes for
            // this Auszeichnung still yields one row, with its aean columns NULL. No row comes
            // back only when the article is not found for the Mandant.
            return _FuehreSqlStatementAus(serverParameter, parameterListe, _SelectHoleBarcodesFuer);
        }

        /// <summary>
        /// Führt eine Kontrolle der Variablen vorm Methodenaufruf durch.
        /// </summary>
        /// <param name="serverParameter">Server Parameter.</param>
        /// <param name="keyAgru">Artikelschlüssel.</param>
        /// <param name="keyAaus">Auszeichnungsschlüssel.</param>
        private void _PruefeParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            // Zero is rejected as a key. Negative article keys pass.
            if (keyAgru == 0)
            {
                throw new ArgumentException("keyAgru");
            }

            if (keyAaus == 0)
            {
                throw new ArgumentException("keyAaus");
            }
        }

        /// <summary>
        /// Erstellt die Parameterliste für einen Datenbankaufruf.
        /// </summary>
        /// <param name="serverParameter">Server Parameter.</param>
        /// <param name="keyAgru">Artikelschlüssel.</param>
        /// <param name="keyAaus">Auszeichnungsschlüssel.</param>
        /// <returns>Parameterliste.</returns>
        private IDataParameter[] _ErzeugeAbfrageParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // The names must match the placeholders in both statements. The duplicate check reads
            // only @Mandant and @KeyAgru.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
            };
        }

        /// <summary>
        /// Erzeugt ein Datenobjekt mit den Werten des 
        /// übergebenen Datensatzes.
        /// </summary>
        /// <param name="datensatz">Datensatz.</param>
        /// <returns>Datenobjekt.</returns>
        public override AeanAnzeige ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            AeanAnzeige aeanAnzeige = new AeanAnzeige();
            // Column names must match the select lists. The duplicate check returns only agru_anr
            // and aean.*, so the agru and lief columns read here come only from the barcode query.
            aeanAnzeige.aean_mandant = _ErmittleWert<byte>(datensatz, "aean_mandant");
            aeanAnzeige.aean_key_agru = _ErmittleWert<int>(datensatz, "aean_key_agru");
            aeanAnzeige.aean_key_aaus = _ErmittleWert<byte>(datensatz, "aean_key_aaus");
            aeanAnzeige.aean_pos_ref = _ErmittleWert<byte>(datensatz, "aean_pos_ref");
            aeanAnzeige.aean_counter = _ErmittleWert<short>(datensatz, "aean_Counter");
            aeanAnzeige.aean_ean13 = _ErmittleWert<string>(datensatz, "aean_ean13");
            aeanAnzeige.aean_editdat = _ErmittleWert<DateTime>(datensatz, "aean_editdat");
            aeanAnzeige.aean_key_lief = _ErmittleWert<int?>(datensatz, "aean_key_lief");
            aeanAnzeige.aean_originalgroesse = _ErmittleWert<string>(datensatz, "aean_originalgroesse");
            aeanAnzeige.aean_editdat_edi_ean = _ErmittleWert<DateTime?>(datensatz, "aean_editdat_edi_ean");
            aeanAnzeige.agru_edi_artikel = _ErmittleWert<bool>(datensatz, "agru_edi_artikel");
            aeanAnzeige.agru_manueller_artikel = _ErmittleWert<bool>(datensatz, "agru_manueller_artikel");
            aeanAnzeige.agru_anr = _ErmittleWert<string>(datensatz, "agru_anr");
            aeanAnzeige.agru_key_lief = _ErmittleWert<int>(datensatz, "agru_key_lief");
            aeanAnzeige.lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz");
            // Freshly loaded objects start as unchanged.
            aeanAnzeige.Status = ElementStatus.keineAenderung;

            return aeanAnzeige;
        }

        /// <summary>
        /// Prüft, ob es irgendwo in der Aean Tabelle doppelte Eans zu den zu
        /// speichernden Eans gibt.
        /// </summary>
        /// <param name="serverParameter">Server Parameter.</param>
        /// <param name="aeanListe">Barcodes zum Speichern.</param>
        /// <returns>Boolean, ob Eans gefunden wurden.</returns>
        public bool PruefeAufDoppelteEans(ServerParameter serverParameter, IList<Aean> aeanListe)
        {
            // Only the first entry supplies the article key, so all entries are expected to belong
            // to one article. An empty list throws here, which also keeps the SQL builder from
            // running with no groups.
            int keyAgru = aeanListe[0].aean_key_agru;

            // Etwas kompliziertere LINQ-Abfrage. Hier werden die Eans gruppiert. 
            // Das Select erhält den Index als zweiten Parameter. Danach wird
            // nach der Division des Indizes durch die Anzahl der Positionen gruppiert. 
            // Das Resultat ist eine Liste von Listen der Aeans. Die Anzahl der Aeans in der 
            // Sublist sind aus jeder Auszeichnungsposition 2.
            var gruppen = aeanListe.Select((p, index) => new { p = p, index = index }).GroupBy(a => a.index / _AnzahlAeanJeFilter).Select(grp => grp.Select(g => g.p).ToList()).ToList();

            // The SQL builder fills this list as a side effect. Its order and names (@Ean0, @Ean1,
            // ...) must stay in step with the generated IN lists.
            List<IDataParameter> eanParameter = new List<IDataParameter>();
            string sql = _ErstelleSelectFuerPruefungAufDoppelteEans(gruppen, eanParameter);
            // @KeyAgru excludes the article's own rows (aean_key_agru <> @KeyAgru), so re-saving
            // its existing barcodes is not a hit. The statement never reads @KeyAaus.
            IDataParameter[] parameterListe = _ErzeugeAbfrageParameter(serverParameter, keyAgru, 1).Concat(eanParameter).ToArray();
            var aeansMitGleichenEans = _FuehreSqlStatementAus(serverParameter, parameterListe, sql);

            if (aeansMitGleichenEans.Any() == false)
            {
                return false;
            }

            // One line per hit, in article-number order from the ORDER BY.
            var fehlerText = string.Join("", aeansMitGleichenEans.Select(x => $"{x.aean_ean13} wird bereits verwendet für Artikel {x.agru_anr}\r\n"));
            _ErweitereAktuelleFehlermeldungenUm($"{ElvoNex.Resourcen.StaticsResourcen.Resourcen["FolgendeBarcodesSindBereitsVorhanden"]}\r\n{fehlerText}");

            // This line is reached only with hits, after the message was added, so it returns
            // true.
            return aeansMitGleichenEans.Any();
        }

        /// <summary>
        /// Erzeugt den Select zur Prüfung, ob mindestens eine Ean des im 
        /// Artikelstamm wird.
        /// </summary>
        /// <param name="gruppen">Liste an Eans.</param>
        /// <param name="eanParameter">Nimmt die Parameter der Eans auf.</param>
        /// <returns>Konstruierter Sql.</returns>
        private string _ErstelleSelectFuerPruefungAufDoppelteEans(IEnumerable<IList<Aean>> gruppen, IList<IDataParameter> eanParameter)
        {
            string konstruierterErsatz = "AND (";

            foreach (var gruppe in gruppen)
            {
                string eans = string.Join(",", gruppe.Select(x =>
                {
                    // Names come from the running parameter count, so they stay unique across
                    // groups. With five EANs, group two gets @Ean2 and @Ean3.
                    string parameterName = $"@Ean{eanParameter.Count}";
                    // Leading zeros are stripped because the comparison runs against
                    // aean_ean13_bereinigt.
                    eanParameter.Add(Abfragen.ErzeugeParameter(parameterName, x.aean_ean13.EntferneFuehrendeNullen()));
                    return parameterName;
                }));
                string ersatz = $"aean_ean13_bereinigt IN ({eans}) OR ";

                konstruierterErsatz += ersatz;
            }

            // Cuts the trailing " OR " (four characters) left by the last group. For three EANs
            // the result is "AND (aean_ean13_bereinigt IN (@Ean0,@Ean1) OR aean_ean13_bereinigt IN
            // (@Ean2))".
            konstruierterErsatz = konstruierterErsatz.Substring(0, konstruierterErsatz.Length - 4);
            konstruierterErsatz += ")";

            // The token must appear verbatim in the statement text; otherwise the EAN filter is
            // not applied.
            return _SelectPruefeAufDoppelteEans.Replace("<<PlatzhalterWhere>>", konstruierterErsatz);
        }

        /// <summary>
        /// Definiert die SQL-Statements.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            #region SelectHoleBarcodesFuer

            // The supplier join falls back from the barcode's supplier to the article's supplier.
            // ABS lets a negative supplier key match its positive lief key. Barcodes of all
            // suppliers are returned.
            _SelectHoleBarcodesFuer = @"
SELECT agru_key_lief, agru_edi_artikel, agru_manueller_artikel, lief_kurz, aean.* 
  FROM dbo.agru 
  LEFT JOIN  dbo.aean 
    ON aean_mandant = @Mandant 
   AND aean_key_agru = agru_key_agru 
   AND aean_key_aaus = @KeyAaus
  LEFT JOIN dbo.lief  
    ON lief_mandant = @Mandant 
   AND lief_key_lief = ABS(ISNULL(aean_key_lief, agru_key_lief))
  WHERE agru_mandant = @Mandant 
    AND agru_key_agru = @KeyAgru
  ORDER BY aean_pos_ref, aean_key_lief, aean_counter";

            #endregion

            #region _SelectPruefeAufDoppelteEans

            // Deleted articles and the article being saved are excluded. <<PlatzhalterWhere>> is
            // replaced by the EAN filter and must stay ahead of ORDER BY.
            _SelectPruefeAufDoppelteEans = @"
SELECT agru_anr, aean.* 
  FROM dbo.aean 
  JOIN dbo.agru 
    ON agru_mandant = @Mandant 
   AND agru_key_agru = aean_key_agru 
 WHERE aean_mandant = @Mandant 
   AND agru_deldat IS NULL
   AND aean_key_agru <> @KeyAgru 
   <<PlatzhalterWhere>>
 ORDER BY agru_anr";

            #endregion
        }

        #endregion
    }
}
