using System;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Mapper, um die Auswertungsdaten der UAB-Kennzahlen aus den Auswertungsergebnissen zu ermitteln.
    /// </summary>
    public class UabMapper : AuswertungsMapperBasis<UabAbbildung>
    {
        #region Felder

        /// <summary>
        /// Stays 0 when the three-argument constructor is used, because only the other constructor
        /// assigns it.
        /// </summary>
        private readonly int _BerechnungsartDerKennzahlen;

        #endregion Felder

        #region Konstruktor

        /// <summary>
        /// Erzeugt eine neue Instanz der UabMapper-Klasse.
        /// </summary>
        /// <param name="reduzierungsBerechnung">Berechnungsmethode für die Reduzierung.</param>
        /// <param name="abfragenAusfuehrer">SQL-Statement-Ausführer</param>
        /// <param name="auswertungsdatenBerechner">Auswertungsdatenbercher</param>
        public UabMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner)
            : base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
        {
        }

        /// <summary>
        /// Erzeugt eine neue Instanz der UabMapper-Klasse.
        /// </summary>
        /// <param name="reduzierungsBerechnung">Berechnungsmethode für die Reduzierung.</param>
        /// <param name="auswertungsdatenBerechner">Auswertungsdatenbercher</param>
        /// <param name="berechnungsartDerKennzahlen">Art der anzuwendenden Kennzahlenberechnung.</param>
        public UabMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner,
                         int berechnungsartDerKennzahlen)
            : this(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
        {
            // Chains to the other constructor with its own AbfragenAusfuehrer first, then stores
            // the calculation kind passed to every key figure.
            _BerechnungsartDerKennzahlen = berechnungsartDerKennzahlen;
        }

        #endregion //Konstruktor

        #region Methoden

        /// <summary>
        /// Erzeugt für den aktuellen Datensatz die Auswertungsdaten der UAB-Kennzahlen.
        /// </summary>
        /// <returns>Uab-Auswertungsdaten</returns>
        protected override UabAbbildung _ErmittleDatenAusDemAktuellenDatensatz()
        {
            // Filiale reads the label column of the branch level, not its key column. Aktuell and
            // Vergleich differ only by the extra "V_" in the prefix. Furnituren (F_) use the same
            // Umsatz process type as the total (A_).
            var item = new UabAbbildung
            {
                Jahr = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Jahr)),
                Monat = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Monat)),
                Woche = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Woche)),
                Tag = _ErmittleWertFuerTag(),
                Stunde = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Stunde)),
                Filiale = _ErmittleWertAus<IComparable>(_ErmittleBezeichnungFuer(GruppierungsebeneTyp.Filiale)),

                UmsatzAktuell = _ErmittleAuswertungsdaten("data_verk_A_", AuswertungsvorgangTyp.Umsatz, _BerechnungsartDerKennzahlen),
                UmsatzVergleich = _ErmittleAuswertungsdaten("data_verk_A_V_", AuswertungsvorgangTyp.Umsatz, _BerechnungsartDerKennzahlen),

                FurniturenAktuell = _ErmittleAuswertungsdaten("data_verk_F_", AuswertungsvorgangTyp.Umsatz, _BerechnungsartDerKennzahlen),
                FurniturenVergleich = _ErmittleAuswertungsdaten("data_verk_F_V_", AuswertungsvorgangTyp.Umsatz, _BerechnungsartDerKennzahlen)
            };

            return item;
        }

        /// <summary>
        /// Ermittelt für die Gruppierungsebene Tag einen Kalender- bzw. ggf. einen WochentagsWert.
        /// </summary>
        /// <returns>Wert</returns>
        private IComparable _ErmittleWertFuerTag()
        {
            // When the Tag read gives null, the Wochentag column is used instead. If both are
            // present, the calendar day wins.
            IComparable wert = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Tag));
            if (wert == null)
                wert = _ErmittleWertAus<IComparable>(_ErmittleFeldnamenFuer(GruppierungsebeneTyp.Wochentag));

            return wert;
        }

        /// <summary>
        /// Ermittelt den Spaltennamen des Auswertungsergebnisses, der zur genannten Gruppierungsebene gehört.
        /// </summary>
        /// <param name="typ">Typ der Gruppierungsebene</param>
        /// <returns>Spaltennamen zur Ebene</returns>
        private string _ErmittleFeldnamenFuer(GruppierungsebeneTyp typ)
        {
            // With no grouping levels, the empty name is handed on to _ErmittleWertAus.
            if (_Gruppierungsebenen == null || !_Gruppierungsebenen.Any())
                return string.Empty;

            // Only the first level of the given type counts; further levels of that type are
            // ignored.
            foreach (Auswertungsgruppierungsebene ebene in _Gruppierungsebenen.Where(ebene => ebene.EbenenTyp == typ))
                return ebene.SpaltennameImErgebnis;

            return string.Empty;
        }

        /// <summary>
        /// Ermittelt den Spaltennamen für die Bezeichnung des Auswertungsergebnisses, der zur genannten Gruppierungsebene gehört.
        /// </summary>
        /// <param name="typ">Typ der Gruppierungsebene</param>
        /// <returns>Spaltennamen zur Ebene</returns>
        private string _ErmittleBezeichnungFuer(GruppierungsebeneTyp typ)
        {
            // Same rule as _ErmittleFeldnamenFuer, but returns the label column.
            if (_Gruppierungsebenen == null || !_Gruppierungsebenen.Any())
                return string.Empty;

            foreach (Auswertungsgruppierungsebene ebene in _Gruppierungsebenen.Where(ebene => ebene.EbenenTyp == typ))
                return ebene.SpaltennameFuerBezeichnung;

            return string.Empty;
        }

        #endregion //Methoden
    }
}
