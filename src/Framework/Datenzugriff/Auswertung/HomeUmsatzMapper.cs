using System;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper, um die Auswertungsdaten der Home-Kacheln aus den Auswertungsergebnissen zu ermitteln.
    /// </summary>
    public class HomeUmsatzMapper : AuswertungsMapperBasis<HomeUmsatzAbbildung> {
        #region Konstruktor

        /// <summary>
        /// Erzeugt eine neue Instanz der HomeUmsatzMapper-Klasse.
        /// </summary>
        /// <param name="reduzierungsBerechnung">Berechnungsmethode für die Reduzierung</param>
        /// <param name="abfragenAusfuehrer">SQL-Statement Ausführer</param>
        /// <param name="auswertungsdatenBerechner">Auswertungsdatenbercher</param>
        public HomeUmsatzMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner) : base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner) { }

        /// <summary>
        /// Erzeugt eine neue Instanz der HomeUmsatzMapper-Klasse.
        /// </summary>
        /// <param name="reduzierungsBerechnung">Berechnungsmethode für die Reduzierung</param>
        /// <param name="auswertungsdatenBerechner">Auswertungsdatenbercher</param>
        public HomeUmsatzMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner) : this(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner) { }
        #endregion //Konstruktor

        /// <summary>
        /// Erzeugt für den aktuellen Datensatz die Umsatzauswertungsdaten aus den Auswertungsergebnisdaten.
        /// </summary>
        /// <returns>Umsatzauswertungsdaten</returns>
        protected override HomeUmsatzAbbildung _ErmittleDatenAusDemAktuellenDatensatz() {
            // Only grouping level 1 is read. Kennzeichen is kept as IComparable, so any key type
            // of that level can be sorted.
            var item = new HomeUmsatzAbbildung();

            item.Kennzeichen1 = _ErmittleWertAus<IComparable>(_ErmittleFeldnameKennzeichen(1));
            item.Bezeichnung1 = _ErmittleWertAus<string>(_ErmittleFeldnameBezeichnung(1));

            // The prefixes select the result column group: data_best_ for stock, data_verk_ for
            // sales. Each is paired with its own process type.
            item.Bestand = _ErmittleAuswertungsdaten("data_best_", AuswertungsvorgangTyp.Bestand);
            item.Umsatz = _ErmittleAuswertungsdaten("data_verk_", AuswertungsvorgangTyp.Umsatz);

            return item;
        }
    }
}
