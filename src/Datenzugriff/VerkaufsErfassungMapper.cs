/*
 * Supports sales entry for one branch: it reads article stock figures per size position and checks
 * whether a booking would push stock or sold quantity below zero. Loading goes through the base
 * class's filter path with _SqlSelectAlle; the three-argument HoleAlleFuerFilter first stores the
 * branch in _KeyFili, and _ErstelleParameterliste adds it as @vnAbesKeyFili. PruefeBuchung picks
 * the sale or return check by the sign of the quantity. Both checks run a one-column query that
 * subtracts the quantity in SQL and turn a negative result into a localized FehlerObjekt. The
 * mapper only reads: every save, delete and key-check override throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    ///<summary>
    /// Stellt Methoden für die Interaktion mit den Daten der Verkaufserfassung bereit.
    ///</summary>
    public class VerkaufsErfassungMapper : DatenMapper<VerkaufsErfassung>, IVerkaufsErfassungMapper
    {
        /// <summary>
        /// The branch shared between HoleAlleFuerFilter(…, keyFili) and _ErstelleParameterliste. It
        /// holds the value of the latest such call, or 0 before any call, so the two-argument
        /// overload reuses that branch.
        /// </summary>
        private int _KeyFili;
        private string _SqlSelectBestandNachVerkauf;
        private string _SqlSelectUmsatzNachRuecknahme;
        /// <summary>
        /// Article data for exactly one article key pair, without the quantity columns and without
        /// the non-zero filter, so it also yields rows for articles that have no stock in the
        /// branch.
        /// </summary>
        private string _SqlSelectFuerInfoArtikelOhneBestand;

        #region Resourcen

        /// <summary>
        /// Both managers are created at the first error message, this one in the language of
        /// _ServerParameter.Sprache at that moment, and both are then kept for the life of this
        /// instance.
        /// </summary>
        private WinWaResourcenManager _ResourcenManager;
        private WinWaResourcenManager _ResourcenManagerDe; // Fallback, wenn der Text im Parameter nicht in die aktuelle Resourcendatei umgewandelt werden konnte
        #endregion

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Set here rather than in _DefiniereGenerierteSqlStatements, which stays empty. The
            // abes join is limited to the branch in @vnAbesKeyFili. The WHERE clause demands a
            // non-zero dispo, sold or stock quantity, and NULL <> 0 is not true, so articles
            // without a stock row for that branch drop out. The parenthesized OR group keeps any
            // condition put in place of <<PlatzhalterWhere>> from splitting it.
            _SqlSelectAlle = @"
SELECT agru_matchcode Identnr, agru_libez Modell, LetzterWe = aaus_war_eing_dat, 
       CONVERT(VARCHAR(10), lief_lief) + ' ' + lief_kurz Hersteller, 
       LTRIM(CONVERT(VARCHAR(10), LTRIM(RTRIM(ISNULL(agru_Trademark, '')))) + ' ') + trmk_Bez Handelsmarke, aaus_lianr Herstellerartnr, 
       Liefertermin = (SELECT TOP 1 MIN(bpag_liefzeit)
                         FROM dbo.bpag
                        WHERE bpag_mandant  = agru_mandant
                          AND bpag_key_agru = agru_key_agru
                          AND bpag_key_aaus = aaus_key_aaus
                          AND bpag_statusWE < 4 
                          AND bpag_menge - bpag_eing_menge > 0
                        GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END
                        ORDER BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END DESC),
       abes_m_dispo, abes_m_verkauft, abes_m_bestand, grps_groesse, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, attr_ohne_bestand 
  FROM dbo.agru
  LEFT JOIN dbo.aaus ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru
  LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief
  LEFT JOIN dbo.trmk ON trmk_Mandant = agru_mandant AND trmk_Trademark = agru_Trademark
  LEFT JOIN dbo.abes ON abes_mandant = agru_mandant AND abes_key_agru = agru_key_agru AND abes_key_aaus = aaus_key_aaus AND abes_key_fili = @vnAbesKeyFili
  LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg AND grps_pos_ref = abes_pos_ref
  LEFT JOIN dbo.attr ON attr_mandant = agru_mandant AND attr_key_agru = agru_key_agru AND attr_key_aaus = aaus_key_aaus
  WHERE agru_mandant = @Mandant AND (abes_m_dispo <> 0 
   OR abes_m_verkauft <> 0 
   OR abes_m_bestand <> 0)
 <<PlatzhalterWhere>>
 ORDER BY agru_matchcode, abes_pos_ref";
            _SqlSelectBestandNachVerkauf = @"
SELECT abes_m_bestand - @Buchungsmenge AS abes_m_bestand
  FROM dbo.abes 
 WHERE abes_mandant = @Mandant
   AND abes_key_agru = @KeyAgru
   AND abes_key_aaus = @KeyAaus
   AND abes_pos_ref = @PosRef
   AND abes_key_fili = @KeyFili";
            _SqlSelectUmsatzNachRuecknahme = @"
SELECT abes_m_verkauft - @Buchungsmenge AS abes_m_verkauft
  FROM dbo.abes 
 WHERE abes_mandant = @Mandant
   AND abes_key_agru = @KeyAgru
   AND abes_key_aaus = @KeyAaus
   AND abes_pos_ref = @PosRef
   AND abes_key_fili = @KeyFili";
            // Liefertermin, as in _SqlSelectAlle, comes from open order lines: receipt status
            // below 4 and quantity not fully received. Style 104 turns today into a date without
            // time. The lines are split into dates from today on and earlier dates, and ORDER BY …
            // DESC with TOP 1 takes the minimum of the first group that exists. Example: open
            // dates yesterday, next Monday and the Monday after give next Monday; with only
            // yesterday left, the result is yesterday.
            _SqlSelectFuerInfoArtikelOhneBestand = @"
SELECT agru_matchcode Identnr, agru_libez Modell, LetzterWe = aaus_war_eing_dat, 
       CONVERT(VARCHAR(10), lief_lief) + ' ' + lief_kurz Hersteller, 
       LTRIM(CONVERT(VARCHAR(10), LTRIM(RTRIM(ISNULL(agru_Trademark, '')))) + ' ') + trmk_Bez Handelsmarke, aaus_lianr Herstellerartnr, 
       Liefertermin = (SELECT TOP 1 MIN(bpag_liefzeit)
                         FROM dbo.bpag
                        WHERE bpag_mandant  = agru_mandant
                          AND bpag_key_agru = agru_key_agru
                          AND bpag_key_aaus = aaus_key_aaus
                          AND bpag_statusWE < 4 
                          AND bpag_menge - bpag_eing_menge > 0
                        GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END
                        ORDER BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END DESC),
       grps_groesse, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, attr_ohne_bestand 
  FROM dbo.agru
  LEFT JOIN dbo.aaus ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru
  LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief
  LEFT JOIN dbo.trmk ON trmk_Mandant = agru_mandant AND trmk_Trademark = agru_Trademark
  LEFT JOIN dbo.abes ON abes_mandant = agru_mandant AND abes_key_agru = agru_key_agru AND abes_key_aaus = aaus_key_aaus AND abes_key_fili = @AbesKeyFili
  LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg AND grps_pos_ref = abes_pos_ref
  LEFT JOIN dbo.attr ON attr_mandant = agru_mandant AND attr_key_agru = agru_key_agru AND attr_key_aaus = aaus_key_aaus
  WHERE agru_mandant = @Mandant
    AND agru_key_agru = @KeyAgru
    AND aaus_key_aaus = @KeyAaus
 ORDER BY agru_matchcode, abes_pos_ref";
        }

        ///<summary>
        /// Ermittelt die Verkaufserfassungen, die den angegebenen Filterkriterien entsprechen
        /// und ignoriert Datensätze, bei denen Dispo, Umsatz und Bestand der
        /// angegebenen Filiale jeweils 0 sind.
        ///</summary>
        ///<param name="serverParameter">Stellt den Satz mit serverbezogenen Parametern bereit</param>
        ///<param name="filterkriterien">Die zu erfüllenden Bedingungen</param>
        ///<param name="keyFili">Identifikation einer Filiale</param>
        ///<returns>Die vorhandenen Verkaufserfassungen, die den angegebenen Kriterien entsprechen</returns>
        ///<exception cref="DatenbankZugriffException">Wenn eine Exception beim Laden der Daten auftrat. Die InnerException enthält den Grund.</exception>
        public ObservableCollection<VerkaufsErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili)
        {
            // The branch has to be stored before the base overload runs, because the
            // @vnAbesKeyFili value is read from that field; it stays stored after the call.
            _PruefeServerParameter(serverParameter);
            _KeyFili = keyFili;
            return HoleAlleFuerFilter(serverParameter, filterkriterien);
        }

        ///<summary>
        /// Ermittelt die Artikelinformationen eines Artikels für eine Filiale,
        /// ohne Bestandsangaben
        ///</summary>
        ///<param name="serverParameter">Stellt den Satz mit serverbezogenen Parametern bereit</param>
        ///<param name="keyAgru">Artikelschlüssel</param>
        ///<param name="keyAaus">Artikelschlüsselzusatz</param>
        ///<param name="keyFili">Identifikation einer Filiale</param>
        ///<returns>Artikelinformationen</returns>
        public ObservableCollection<VerkaufsErfassung> HoleAlleFuerArtikelOhneBestandFilter(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili)
        {
            _PruefeServerParameter(serverParameter);
            // Binds the keys and the branch directly, bypassing the filter converter. @AbesKeyFili
            // restricts only the stock join, so an article without a stock row in the branch still
            // comes back, with null stock key columns.
            var parameterliste = _ErzeugeParameterFuerOhneBestand(keyAgru, keyAaus, keyFili);
            return _FuehreSqlStatementAus(_ServerParameter, parameterliste, _SqlSelectFuerInfoArtikelOhneBestand);
        }

        ///<summary>
        /// Prüft Umsätze, deren Bearbeitung noch nicht gestartet wurden vor dem Hintergrund,
        /// ob negative Bestände unzulässig sind.
        ///</summary>
        ///<param name="parameter">ServerParameter</param>
        ///<param name="umsatz">Die zu prüfenden Bestellpositionsabhängigen Datenbasierend auf einem Verkauf oder einer Rücknahme</param>
        ///<returns>FehlerObjekt</returns>
        public FehlerObjekt PruefeBuchung(ServerParameter parameter, IUmsatzBuchung umsatz)
        {
            // The sign of Menge picks the check: negative means a return, positive means a sale,
            // and zero returns a parameterless FehlerObjekt at once without touching the database.
            _PruefeServerParameter(parameter);
            if (umsatz.Menge < 0)
                return _PruefeRuecknahme(umsatz);
            if (umsatz.Menge > 0)
                return _PruefeVerkauf(umsatz);
            return new FehlerObjekt();
        }

        private FehlerObjekt _PruefeVerkauf(IUmsatzBuchung verkauf)
        {
            // Example: stock 3 and a sale of 5 give 3 - 5 = -2 and thus the
            // NegativerBestandNachVerkauf error; stock 5 gives 0 and passes.
            int bestandNachVerkauf = _ErmittleBestandNachVerkaufFuer(verkauf.KeyAgru, verkauf.KeyAaus, verkauf.PosRef, verkauf.KeyFili, verkauf.Menge);
            if (bestandNachVerkauf < 0)
                return _ErstelleFehlerObjektFuer("NegativerBestandNachVerkauf", verkauf);
            return new FehlerObjekt();
        }

        private FehlerObjekt _PruefeRuecknahme(IUmsatzBuchung ruecknahme)
        {
            // Menge is negative for a return, so its sign is flipped before the subtraction.
            // Example: Menge -2 with a sold quantity of 1 gives 1 - 2 = -1 and the
            // NegativerUmsatzNachRuecknahme error.
            int umsatzNachRuecknahme = _ErmittleUmsatzNachRuecknahmeFuer(ruecknahme.KeyAgru, ruecknahme.KeyAaus, ruecknahme.PosRef, ruecknahme.KeyFili, ruecknahme.Menge*-1);
            if (umsatzNachRuecknahme < 0)
                return _ErstelleFehlerObjektFuer("NegativerUmsatzNachRuecknahme", ruecknahme);
            return new FehlerObjekt();
        }

        /// <summary>
        /// text is the resource key in both managers. The text in the user's language becomes the
        /// message, and the German text followed by the article keys becomes the parameter text.
        /// </summary>
        private FehlerObjekt _ErstelleFehlerObjektFuer(string text, IUmsatzBuchung umsatz)
        {
            if (_ResourcenManager == null)
            {
                _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager(_ServerParameter.Sprache);
            }
            if (_ResourcenManagerDe == null) // Fallback DE, wenn die DE-Texte nicht vorhanden, denn kann nur das Schlüsselwort ausgegeben werden
            {
                _ResourcenManagerDe = WinWaResourcenManager.ErstelleResourcenManager("DE");
            }
            var textVerkaufsErfassung = _ResourcenManager[text];
            var textVerkaufsErfassungDe = _ResourcenManagerDe[text];
            // The keys follow the German text directly with no separator. Example: KeyAgru 1234,
            // KeyAaus 1, PosRef 3 and KeyFili 7 append "KeyAgru 1234, KeyAaus 1, PosRef 3, KeyFili
            // 7".
            var parameter = textVerkaufsErfassungDe + "KeyAgru " + umsatz.KeyAgru + ", KeyAaus " + umsatz.KeyAaus + ", PosRef " + umsatz.PosRef + ", KeyFili " + umsatz.KeyFili;

            // EingefuegterSchluessel holds the same four keys joined by commas, in the example
            // above "1234,1,3,7".
            return new FehlerObjekt(parameter, textVerkaufsErfassung, FehlerNummer.Noch_zu_klaeren) { EingefuegterSchluessel = umsatz.KeyAgru + "," + umsatz.KeyAaus + "," + umsatz.PosRef + "," + umsatz.KeyFili };
        }

        ///<summary>
        /// Ermittelt den umzubuchenden Bestand eines Verkaufs.
        ///</summary>
        ///<param name="parameter">ServerParameter</param>
        ///<param name="keyAgru">Artikelschlüssel</param>
        ///<param name="keyAaus">Artikelschlüsselzusatz</param>
        ///<param name="posRef">Position einer Bestellung</param>
        ///<param name="keyFili">Identifikation einer Filiale</param>
        ///<param name="buchungsMenge">Buchungsmenge</param>
        ///<returns>Bestand nach dem Verkauf</returns>
        public int ErmittleBestandNachVerkaufFuer(ServerParameter parameter, int keyAgru, byte keyAaus, byte posRef, int keyFili, int buchungsMenge)
        {
            // The public entry checks the server parameters before querying; PruefeBuchung runs
            // the same check before it reaches the private helper.
            _PruefeServerParameter(parameter);
            return _ErmittleBestandNachVerkaufFuer(keyAgru, keyAaus, posRef, keyFili, buchungsMenge);
        }

        private int _ErmittleBestandNachVerkaufFuer(int keyAgru, byte keyAaus, byte posRef, int keyFili, int buchungsMenge)
        {
            var parameterliste = _ErzeugeParameterFuerBestandUndUmsatz(keyAgru, keyAaus, posRef, keyFili, buchungsMenge);
            var verkaufsErfassung = _FuehreSqlStatementAus(_ServerParameter, parameterliste, _SqlSelectBestandNachVerkauf).SingleOrDefault();
            // SingleOrDefault yields null when no stock row matches, and the result is then
            // -buchungsMenge, as if stock were 0; more than one matching row makes it throw. The
            // decimal cast to int drops any fraction toward zero, so stock 4.5 with a sale of 5
            // gives -0.5, which becomes 0 and passes the check.
            return verkaufsErfassung != null ? (int)verkaufsErfassung.VerkaufArtikeldaten.Bestand : buchungsMenge*-1;
        }

        ///<summary>
        /// Ermittelt den umzubuchenden Umsatz nach einer Ruecknahme.
        ///</summary>
        ///<param name="parameter">ServerParameter</param>
        ///<param name="keyAgru">Artikelschlüssel</param>
        ///<param name="keyAaus">Artikelschlüsselzusatz</param>
        ///<param name="posRef">Position einer Bestellung</param>
        ///<param name="keyFili">Identifikation einer Filiale</param>
        ///<param name="buchungsMenge">Buchungsmenge</param>
        ///<returns>Umsatz nach der Rücknahme</returns>
        public int ErmittleUmsatzNachRuecknahmeFuer(ServerParameter parameter, int keyAgru, byte keyAaus, byte posRef, int keyFili, int buchungsMenge)
        {
            _PruefeServerParameter(parameter);
            return _ErmittleUmsatzNachRuecknahmeFuer(keyAgru, keyAaus, posRef, keyFili, buchungsMenge);
        }

        private int _ErmittleUmsatzNachRuecknahmeFuer(int keyAgru, byte keyAaus, byte posRef, int keyFili, int buchungsMenge)
        {
            var parameterliste = _ErzeugeParameterFuerBestandUndUmsatz(keyAgru, keyAaus, posRef, keyFili, buchungsMenge);
            var verkaufsErfassung = _FuehreSqlStatementAus(_ServerParameter, parameterliste, _SqlSelectUmsatzNachRuecknahme).SingleOrDefault();
            // The same fallback as for stock applies: with no matching row the sold quantity
            // counts as 0, so a return of 2 gives -2.
            return verkaufsErfassung != null ? (int)verkaufsErfassung.VerkaufArtikeldaten.Umsatz : buchungsMenge*-1;
        }

        /// <summary>
        /// One parameter set serves both the stock and the sold-quantity statements; the tenant
        /// comes from _ServerParameter, not from an argument.
        /// </summary>
        private IDataParameter[] _ErzeugeParameterFuerBestandUndUmsatz(int keyAgru, byte keyAaus, byte posRef, int keyFili, int buchungsMenge)
        {
            var parameter = new[]
                         {
                             Abfragen.ErzeugeParameter("@Mandant", _ServerParameter.Mandant),
                             Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                             Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
                             Abfragen.ErzeugeParameter("@PosRef", posRef),
                             Abfragen.ErzeugeParameter("@KeyFili", keyFili),
                             Abfragen.ErzeugeParameter("@Buchungsmenge", buchungsMenge),
                         };
            return parameter;
        }

        private IDataParameter[] _ErzeugeParameterFuerOhneBestand(int keyAgru, byte keyAaus, int keyFili)
        {
            var parameter = new[]
                         {
                             Abfragen.ErzeugeParameter("@Mandant", _ServerParameter.Mandant),
                             Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
                             Abfragen.ErzeugeParameter("@KeyAaus", keyAaus),
                             Abfragen.ErzeugeParameter("@AbesKeyFili", keyFili),
                         };
            return parameter;
        }

        protected override Dictionary<string, object> _ErstelleParameterliste()
        {
            // The filter parameters from _FilterWandler are extended in place with the branch;
            // Dictionary.Add throws ArgumentException if @vnAbesKeyFili is already in that
            // dictionary.
            var vResult = _FilterWandler.Parameterliste;
            vResult.Add("@vnAbesKeyFili", _KeyFili);
            return vResult;
        }
        ///<summary>
        /// Erzeugt aus einem IDataRecord ein VerkaufsErfassung
        ///</summary>
        ///<param name="datensatz">IDataRecord zur Bestimmung der VerkaufsErfassung-Daten</param>
        ///<returns>Ein neues VerkaufsErfassung mit den Werten aus der Datenbank</returns>
        ///<exception cref="ArgumentNullException">Wenn datensatz null ist</exception>
        ///<exception cref="ConvertException">Wenn der Inhalt von datensatz nicht konvertiert werden kann</exception>
        public override VerkaufsErfassung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Columns are read by name: Identnr comes from agru_matchcode as int, the three
            // quantities are decimals, and the key fields come from the stock row's abes columns.
            var verkaufsErfassung = new VerkaufsErfassung()
            {
                VerkaufArtikeldaten = new VerkaufArtikeldaten
                {
                    Identnr = _ErmittleWert<int>(datensatz, "Identnr"),
                    Modell = _ErmittleWert<string>(datensatz, "Modell"),
                    LetzterWe = _ErmittleWert<DateTime>(datensatz, "LetzterWe"),
                    Hersteller = _ErmittleWert<string>(datensatz, "Hersteller"),
                    Handelsmarke = _ErmittleWert<string>(datensatz, "Handelsmarke"),
                    Herstellerartnr = _ErmittleWert<string>(datensatz, "Herstellerartnr"),
                    Liefertermin = _ErmittleWert<DateTime>(datensatz, "Liefertermin"),
                    Bestand = _ErmittleWert<decimal>(datensatz, "abes_m_bestand"),
                    Umsatz = _ErmittleWert<decimal>(datensatz, "abes_m_verkauft"),
                    Dispo = _ErmittleWert<decimal>(datensatz, "abes_m_dispo"),
                    Groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                    KeyAgru = _ErmittleWert<int>(datensatz, "abes_key_agru"),
                    KeyAaus = _ErmittleWert<byte>(datensatz, "abes_key_aaus"),
                    PosRef = _ErmittleWert<byte>(datensatz, "abes_pos_ref"),
                    KeyFili = _ErmittleWert<int>(datensatz, "abes_key_fili"),
                    AttrOhneBestand = _ErmittleWert<bool>(datensatz, "attr_ohne_bestand"),
                }
            };
            return verkaufsErfassung;
        }

        /// <summary>
        /// This mapper only reads, so key check, delete parameters and save parameters are not
        /// supported, and any call to them throws NotSupportedException.
        /// </summary>
        protected override void _PruefeSchluesselFelder(VerkaufsErfassung element)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Left empty: _SqlSelectAlle is set in _DefiniereZusaetzlicheSqlStatements, and the other
        /// standard statements are never assigned by this class.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // nicht benötigte Standard-SQL-Statements
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(VerkaufsErfassung element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(VerkaufsErfassung element)
        {
            throw new NotSupportedException();
        }
    }
}
