/*
 * Looks up article numbers by EAN. The public method checks its inputs, builds a single IN filter
 * on the cleaned EAN column and passes it to the inherited filtered query, which runs the select
 * defined here. Each row is turned into an ArtikelInfo, and the results are cast back to that
 * type.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Tools.Interfaces;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelInfoMapper : AgruMapper, IArtikelInfoMapper
    {
        public IList<ArtikelInfo> ErmittleArtikelInfosAusEans(ServerParameter serverParameter, string aeanListe)
        {
            _PruefeServerParameter(serverParameter, aeanListe);

            var ergebnis = HoleAlleFuerFilter(serverParameter, _ErstelleFilterListeFuerSucheUeberEan(aeanListe));

            // If nothing matches, this returns an empty ObservableCollection; otherwise it returns
            // a List built by the cast.
            if (ergebnis == null || !ergebnis.Any())
            {
                return new ObservableCollection<ArtikelInfo>();
            }
            return _WandleInArtikelInfo(ergebnis);

        }
        /// <summary>
        /// Builds one ArtikelInfo per joined row and marks it unchanged, since it was just read
        /// from the database.
        /// </summary>
        public override Agru ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var ergebnis = new ArtikelInfo
            {
                agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant"),
                agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru"),
                agru_anr = _ErmittleWert<string>(datensatz, "agru_anr"),
                aean_ean13 = _ErmittleWert<string>(datensatz, "aean_ean13"),
                aean_ean13_bereinigt = _ErmittleWert<string>(datensatz, "aean_ean13_bereinigt"),
                
            };
            ergebnis.Status = ElementStatus.Unveraendert;
            return ergebnis;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The inner join gives one row per EAN, so an article with three EANs appears three
            // times. Articles without an EAN are dropped.
            _SqlSelectAlle = @"
SELECT agru_mandant, agru_key_agru, agru_anr, aean_ean13, aean_ean13_bereinigt
  FROM dbo.agru 
    INNER JOIN dbo.aean 
           ON agru_mandant = aean_mandant 
          AND agru_key_agru = aean_key_agru
 WHERE agru_mandant = @Mandant
";
        }

        private IList<ArtikelInfo> _WandleInArtikelInfo(IEnumerable<Agru> ergebnis)
        {
            // The cast holds because ErzeugeDatenObjektAus only creates ArtikelInfo objects.
            return ergebnis.Cast<ArtikelInfo>().ToList();
        }

        private IList<Filterkriterium> _ErstelleFilterListeFuerSucheUeberEan(string aeanListe)
        {
            // The whole EAN list goes in as one value of the IN comparison.
            return new List<Filterkriterium>
            {
                new Filterkriterium {Tabellenfeld = "aean_ean13_bereinigt", Filtertyp = Filtertyp.StringKomplex, Wert = aeanListe, Operator = Operator.SelectIn},
            };
        }

        private void _PruefeServerParameter(ServerParameter serverParameter, string aenliste)
        {
            if (serverParameter == null)
            {
                throw new System.ArgumentNullException("serverParameter");
            }
            // An empty or whitespace list is rejected just like null, with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(aenliste))
            {
                throw new System.ArgumentNullException("aenliste");
            }
        }

    }
}
