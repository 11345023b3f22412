using System;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;
using ElvoNex.Basis;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Klasse für den Datenbankzugriff auf die Sammeldruck Artikel.
    /// </summary>
    public class SammeldruckArtikelMapper : DatenMapper<SammeldruckArtikel>, ISammeldruckArtikelMapper
    {
        #region Felder

        /// <summary>
        /// SqlStatement für den Zugriff auf Artikel
        /// </summary>
        private string _SqlSelectSammeldruckArtikel;

        #endregion

        #region Methoden

        /// <summary>
        /// Initialisiert den Sql-String
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The inner joins drop article groups that have no abes row or no aaus row. Because
            // abes is joined on the group alone, every aaus of such a group appears. DISTINCT
            // folds the rows multiplied by the joins into one per mandant, agru and aaus.
            _SqlSelectSammeldruckArtikel = @"
SELECT DISTINCT agru_mandant AS mandant, agru_key_agru AS key_agru, aaus_key_aaus AS key_aaus
  FROM dbo.agru 
  JOIN dbo.abes 
    ON agru.agru_mandant = abes.abes_mandant
   AND agru.agru_key_agru = abes.abes_key_agru 
  JOIN dbo.aaus 
    ON agru.agru_mandant = aaus.aaus_mandant
   AND agru.agru_key_agru = aaus.aaus_key_agru 
 WHERE agru_mandant = @Mandant
";

        }

        /// <summary>
        /// Erzeugt das Datenobjekt aus dem Datensatz.
        /// </summary>
        /// <param name="datensatz">Datensatz des Sql-Abfrageergebnisses.</param>
        /// <returns>Das erzeugte Datenobjekt.</returns>
        public override SammeldruckArtikel ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads only the three aliased columns. KeyAaus is read as byte, KeyAgru as int.
            var element = new SammeldruckArtikel
            {
                Mandant = _ErmittleWert<byte>(datensatz, "mandant"),
                KeyAgru = _ErmittleWert<int>(datensatz, "key_agru"),
                KeyAaus = _ErmittleWert<byte>(datensatz, "key_aaus"),
            };

            return element;
        }

        /// <summary>
        /// Liefert die Collection von Datenobjekten nach einem Artikelfilter.
        /// </summary>
        /// <remarks>Hole alle Artikel, die über das Datenbankfeld agru.agru_disp, aaus.aaus_rdis bzw. abes.abes_rdis im Sammeldruck enthalten sind.</remarks>
        /// <param name="serverParameter">Die notwendigen Parameter für den Server.</param>
        /// <param name="filterkriterien">Forgefilterkriterien.</param>
        /// <returns>Liste mit Datenobjekten.</returns>
        public ObservableCollection<SammeldruckArtikel> HoleAlleFuerArtikelFilter(ServerParameter serverParameter,
            System.Collections.Generic.IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectSammeldruckArtikel);
        }

        #region nicht implementierte Funktionen aus 'DatenMapper'

        /// <summary>
        /// Definiert alle SqlStatements für die Allgemeinen Funktionen Insert, Update,
        /// Delete und Select für Einzeldaten und Collections. Wird im Konstruktor aufgerufen.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
        }

        #endregion

        #endregion // Methoden
    }
}
