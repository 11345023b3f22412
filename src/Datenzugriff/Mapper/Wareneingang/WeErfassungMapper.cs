/*
 * Loads goods-receipt entry rows, one per article, variant and size position, with supplier,
 * trademark, next delivery date, last receipt and the stock of one branch. The public
 * HoleAlleFuerFilter stores the branch key in a field and then calls the inherited filter query.
 * This class adds that key to the query's parameter list. Each result row becomes a WeErfassung
 * holding one WeArtikeldaten.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using Abbildungen = GlobaleDefinitionen.Abbildungen.Wareneingang;
using System.Data;

namespace ElvoNex.Datenzugriff.Mapper.Wareneingang
{
    public class WeErfassungMapper : DatenMapper<Abbildungen.WeErfassung>, IWeErfassungMapper
    {
        #region Private Felder

        /// <summary>
        /// HoleAlleFuerFilter sets this field and _ErstelleParameterliste reads it; the value stays
        /// on the instance until the next call.
        /// </summary>
        private int _KeyFili;

        #endregion Private Felder

        #region Methoden

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Liefertermin looks at open order lines (status below 4 and quantity not fully
            // received) and splits them into dates from today on and earlier dates. Sorting that
            // flag descending with TOP 1 picks the earliest date from today on when one exists,
            // and otherwise the earliest past date. For example, dates of yesterday, next week and
            // two weeks ahead give next week, while only yesterday gives yesterday. The branch
            // condition sits in the abes join, so articles without stock in that branch still
            // appear with empty stock fields.
            _SqlSelectAlle = @"
SELECT agru_matchcode Identnr, agru_anr Artikelnummer, agru_libez Modell, 
       CONVERT(VARCHAR(10), lief_lief) + ' ' + lief_kurz AS Hersteller, 
       LTRIM(CONVERT(VARCHAR(10), LTRIM(RTRIM(ISNULL(agru_Trademark, '')))) + ' ') + trmk_Bez Handelsmarke, aaus_lianr AS Herstellerartnr, 
       Liefertermin = (SELECT TOP 1 MIN(bpag_liefzeit)
                         FROM dbo.bpag
                        WHERE bpag_mandant  = agru_mandant
                          AND bpag_key_agru = agru_key_agru
                          AND bpag_key_aaus = aaus_key_aaus
                          AND bpag_statusWE < 4 
                          AND bpag_menge - bpag_eing_menge > 0
                        GROUP BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END
                        ORDER BY CASE WHEN bpag_liefzeit >= CONVERT(DATE, CONVERT(CHAR(10), GETDATE(), 104), 104) THEN 1 ELSE 0 END DESC),
	   LetzterWe = aaus_war_eing_dat, 
       abes_m_dispo, abes_m_bestand, grps_groesse, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili
  FROM dbo.agru
  LEFT JOIN dbo.aaus ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru
  LEFT JOIN dbo.lief ON lief_mandant = agru_mandant AND lief_key_lief = agru_key_lief
  LEFT JOIN dbo.trmk ON trmk_Mandant = agru_mandant AND trmk_Trademark = agru_Trademark
  LEFT JOIN dbo.abes ON abes_mandant = agru_mandant AND abes_key_agru = agru_key_agru AND abes_key_aaus = aaus_key_aaus AND abes_key_fili = @vnAbesKeyFili
  LEFT JOIN dbo.grps ON grps_mandant = agru_mandant AND grps_gg = agru_gg AND grps_pos_ref = abes_pos_ref
 WHERE agru_mandant = @Mandant
 <<PlatzhalterWhere>>
 ORDER BY agru_matchcode, abes_pos_ref";
        }

        protected override Dictionary<string, object> _ErstelleParameterliste()
        {
            var parameterliste = _FilterWandler.Parameterliste;
            // Dictionary.Add requires that the filter's parameter list does not already hold
            // @vnAbesKeyFili; the value is the branch key stored by HoleAlleFuerFilter.
            parameterliste.Add("@vnAbesKeyFili", _KeyFili);
            return parameterliste;
        }

        public ObservableCollection<Abbildungen.WeErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili)
        {
            _PruefeServerParameter(serverParameter);
            // This is stored before the inherited HoleAlleFuerFilter runs, because
            // _ErstelleParameterliste reads this field.
            _KeyFili = keyFili;
            return HoleAlleFuerFilter(serverParameter, filterkriterien);
        }

        #endregion Methoden

        #region Von DatenMapper<Abbildungen.Wareneingang.WeErfassung> überschriebene Methoden

        public override Abbildungen.WeErfassung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Column names must match the aliases and columns of the select: Identnr is read as an
            // int from agru_matchcode, and KeyAaus and PosRef are read as bytes.
            var datenObjekt = new Abbildungen.WeErfassung()
            {
                WeArtikeldaten = new Abbildungen.WeArtikeldaten()
                {
                    Identnr = _ErmittleWert<int>(datensatz, "Identnr"),
                    Artikelnummer = _ErmittleWert<string>(datensatz, "Artikelnummer"),
                    Modell = _ErmittleWert<string>(datensatz, "Modell"),
                    LetzterWe = _ErmittleWert<DateTime>(datensatz, "LetzterWe"),
                    Hersteller = _ErmittleWert<string>(datensatz, "Hersteller"),
                    Handelsmarke = _ErmittleWert<string>(datensatz, "Handelsmarke"),
                    Herstellerartnr = _ErmittleWert<string>(datensatz, "Herstellerartnr"),
                    Liefertermin = _ErmittleWert<DateTime>(datensatz, "Liefertermin"),
                    Bestand = _ErmittleWert<decimal>(datensatz, "abes_m_bestand"),
                    Dispo = _ErmittleWert<decimal>(datensatz, "abes_m_dispo"),
                    Groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                    KeyAgru = _ErmittleWert<int>(datensatz, "abes_key_agru"),
                    KeyAaus = _ErmittleWert<byte>(datensatz, "abes_key_aaus"),
                    PosRef = _ErmittleWert<byte>(datensatz, "abes_pos_ref"),
                    KeyFili = _ErmittleWert<int>(datensatz, "abes_key_fili")
                }
            };

            return datenObjekt;
        }

        #endregion Von DatenMapper<Abbildungen.Wareneingang.WeErfassung> überschriebene Methoden
    }
}
