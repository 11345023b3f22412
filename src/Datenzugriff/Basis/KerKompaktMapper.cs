/*
 * Turns the rows of an evaluation query into flat KerKompaktAbbildung records, and for each row
 * can add comparison periods and their differences. _ErmittleDaten walks the reader; for each row
 * _ErmittleDatenAusDatensatz builds one record from the column group for the current period and
 * one from each of the "vz1" and "vz2" groups. Each measure's raw values pass through
 * _ErmittleAuswertungsdaten for rounding, reductions and computed values. The filter set by
 * SetzeFilter decides which current-period records are kept, and the options decide which
 * comparison and difference records are added.
 */
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class KerKompaktMapper : AuswertungsMapperBasis<KerKompaktAbbildung>
    {
        #region Felder

        /// <summary>
        /// Kennzahlen calculator created here and handed to the filter in SetzeFilter.
        /// </summary>
        private readonly KennzahlenBerechner _Berechner;
        /// <summary>
        /// Decides which current-period records reach the result; comparison records are never
        /// checked against it.
        /// </summary>
        private readonly KerAuswertungsergebnisFilter _Filter;
        /// <summary>
        /// Controls which comparison blocks are emitted, the Kennzahl calculation mode and the
        /// month-frequency breakdown.
        /// </summary>
        private readonly IAuswertungsOptionen _AuswertungsOptionen;

        #endregion

        #region Konstruktoren

        public KerKompaktMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
        {
            _AuswertungsOptionen = auswertungsOptionen;
            _Berechner = new KennzahlenBerechner();
            _Filter = new KerAuswertungsergebnisFilter();
        }

        /// <summary>
        /// Same as the other constructor, but creates its own AbfragenAusfuehrer instead of taking
        /// one.
        /// </summary>
        public KerKompaktMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
            : base(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
        {
            _AuswertungsOptionen = auswertungsOptionen;
            _Filter = new KerAuswertungsergebnisFilter();
            _Berechner = new KennzahlenBerechner();
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Output order per row is: current, then comparison 1 and difference 1, then comparison 2
        /// and difference 2. The comparison entries appear only if the current record passed the
        /// filter and the matching option is set; a null reader gives an empty list.
        /// </summary>
        protected override List<KerKompaktAbbildung> _ErmittleDaten(IDataReader reader)
        {
            List<KerKompaktAbbildung> daten = new List<KerKompaktAbbildung>();

            if (reader == null)
            {
                return daten;
            }

            while (reader.Read())
            {
                // Points the value readers at this row before any of the three records is built.
                _AktuellerDatensatz = reader;

                KerKompaktAbbildung akt = _ErmittleDatenAusDemAktuellenDatensatz();
                KerKompaktAbbildung akt1 = _ErmittleDatenAusDatensatz("vz1", KerAbbildungsTypEnum.Vergleich1);
                KerKompaktAbbildung akt2 = _ErmittleDatenAusDatensatz("vz2", KerAbbildungsTypEnum.Vergleich2);

                if (akt != null)
                {
                    daten.Add(akt);

                    if (akt1 != null)
                    {
                        // Month-frequency mode also emits comparison period 1, even without the
                        // period-1 option.
                        if (_AuswertungsOptionen.HatVergleichsZeitraum1 || _AuswertungsOptionen.Monatsfrequenz)
                        {
                            KerKompaktAbbildung akt1Diff = _ErzeugeDifferenzen(akt, akt1, KerAbbildungsTypEnum.Differenz1);

                            daten.Add(akt1);
                            daten.Add(akt1Diff);
                        }
                    }

                    // Difference 2 is computed against comparison 1, not against the current
                    // period, and is added even when comparison 1 itself was left out.
                    if (akt2 != null && _AuswertungsOptionen.HatVergleichsZeitraum2)
                    {
                        KerKompaktAbbildung akt2Diff = _ErzeugeDifferenzen(akt1, akt2, KerAbbildungsTypEnum.Differenz2);

                        daten.Add(akt2);
                        daten.Add(akt2Diff);
                    }
                }

            }

            return daten;
        }

        /// <summary>
        /// Copies keys, labels and MonatJahr from the first record and builds each measure with
        /// BerechneDifferenzen(first, second). Returns null if either input is null.
        /// </summary>
        private KerKompaktAbbildung _ErzeugeDifferenzen(KerKompaktAbbildung daten, KerKompaktAbbildung datenVz, KerAbbildungsTypEnum typ)
        {
            if (daten == null || datenVz == null)
            {
                return null;
            }

            KerKompaktAbbildung diffs = new KerKompaktAbbildung
            {
                Kennzeichen1 = daten.Kennzeichen1,
                Kennzeichen2 = daten.Kennzeichen2,
                Kennzeichen3 = daten.Kennzeichen3,
                Kennzeichen4 = daten.Kennzeichen4,
                Bezeichnung1 = daten.Bezeichnung1,
                Bezeichnung2 = daten.Bezeichnung2,
                Bezeichnung3 = daten.Bezeichnung3,
                Bezeichnung4 = daten.Bezeichnung4,
                MonatJahr = daten.MonatJahr,
                Umsatz = _AuswertungsdatenBerechner.BerechneDifferenzen(daten.Umsatz, datenVz.Umsatz),
                Bestand = _AuswertungsdatenBerechner.BerechneDifferenzen(daten.Bestand, datenVz.Bestand),
                BestandZeitraumAnfang = _AuswertungsdatenBerechner.BerechneDifferenzen(daten.BestandZeitraumAnfang, datenVz.BestandZeitraumAnfang),
                Wareneingang = _AuswertungsdatenBerechner.BerechneDifferenzen(daten.Wareneingang, datenVz.Wareneingang),
                OffeneDispo = _AuswertungsdatenBerechner.BerechneDifferenzen(daten.OffeneDispo, datenVz.OffeneDispo),
                AbbildungsTyp = typ
            };

            return diffs;
        }

        #endregion

        #region Implementierungen

        /// <summary>
        /// The calculator must be on the filter before the criteria are applied.
        /// </summary>
        public override void SetzeFilter(IList<Filterkriterium> filterErgebnis)
        {
            _Filter.Berechner = _Berechner;
            _Filter.SetzeFilter(filterErgebnis);
        }

        protected override KerKompaktAbbildung _ErmittleDatenAusDemAktuellenDatensatz()
        {
            return _ErmittleDatenAusDatensatz(string.Empty, KerAbbildungsTypEnum.Ist);
        }

        /// <summary>
        /// The suffix selects the column group, for example "vz1" makes "data_best_vz1_" and an
        /// empty suffix makes "data_best_". Key, label and season columns take no suffix, so all
        /// three records of a row share them. For the current period (Ist) the record is returned
        /// only if the filter accepts it, otherwise null. Other types are always returned.
        /// </summary>
        private KerKompaktAbbildung _ErmittleDatenAusDatensatz(string suffix, KerAbbildungsTypEnum abbildungsTyp)
        {
            if (!string.IsNullOrEmpty(suffix))
            {
                // Adds the separator between the group name and the rest of the column name.
                suffix = string.Format("{0}_", suffix);
            }
            KerKompaktAbbildung akt = new KerKompaktAbbildung
            {
                Kennzeichen1 = _ErmittleWertAus<IComparable>(_ErmittleFeldnameKennzeichen(1)),
                Bezeichnung1 = _ErmittleWertAus<String>(_ErmittleFeldnameBezeichnung(1)),
                Kennzeichen2 = _ErmittleWertAus<IComparable>(_ErmittleFeldnameKennzeichen(2)),
                Bezeichnung2 = _ErmittleWertAus<String>(_ErmittleFeldnameBezeichnung(2)),
                Kennzeichen3 = _ErmittleWertAus<IComparable>(_ErmittleFeldnameKennzeichen(3)),
                Bezeichnung3 = _ErmittleWertAus<String>(_ErmittleFeldnameBezeichnung(3)),
                Bestand = _ErmittleAuswertungsdaten(string.Format("data_best_{0}", suffix), AuswertungsvorgangTyp.Bestand, _AuswertungsOptionen.BerechnungsArtDerKennzahlen),
                BestandZeitraumAnfang = _ErmittleAuswertungsdaten(string.Format("data_best_za_{0}", suffix), AuswertungsvorgangTyp.BestandZeitraumAnfang, _AuswertungsOptionen.BerechnungsArtDerKennzahlen),
                Umsatz = _ErmittleAuswertungsdaten(string.Format("data_verk_{0}", suffix), AuswertungsvorgangTyp.Verkauf, _AuswertungsOptionen.BerechnungsArtDerKennzahlen),
                Wareneingang = _ErmittleAuswertungsdaten(string.Format("data_we_{0}", suffix), AuswertungsvorgangTyp.Wareneingang, _AuswertungsOptionen.BerechnungsArtDerKennzahlen),
                OffeneDispo = _ErmittleAuswertungsdaten(string.Format("data_dispo_{0}", suffix), AuswertungsvorgangTyp.Offen, _AuswertungsOptionen.BerechnungsArtDerKennzahlen),
                SaisonKey = _ErmittleWertAus<short>("data_key_saison_agru"),
                OnlineVerkaufsMenge = _ErmittleWertAus<int>(string.Format("data_vkonline_{0}OnlineVerkauf", suffix)),
                OnlineRetourenMenge = _ErmittleWertAus<int>(string.Format("data_vkonline_{0}OnlineRetoure", suffix)),
                AbbildungsTyp = abbildungsTyp
            };

            // Runs after all measures are read, because it needs Umsatz and Bestand.
            _SetzeFelderFuerWareneinsatz(akt);
            // May add a month key and label, so it runs before the filter sees the record.
            _SetzeBezeichnungFuerMonatsFrequenz(akt);

            if ((_Filter.MussInsErgebnis(akt) && (abbildungsTyp == KerAbbildungsTypEnum.Ist)) || (abbildungsTyp != KerAbbildungsTypEnum.Ist))
            {
                return akt;
            }

            return null;
        }

        /// <summary>
        /// Reads the raw values for the prefix, rounds them, applies the reductions for the current
        /// option, and then lets the calculator add its derived values for the given transaction
        /// type and calculation mode.
        /// </summary>
        protected override Auswertungsdaten _ErmittleAuswertungsdaten(string spaltenpraefix, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen = 0)
        {
            Auswertungsdaten zurueck = _ErmittleAuswertungsdatenAusAbfrage(spaltenpraefix);

            _AuswertungsdatenBerechner.RundeAuswertungsdaten(zurueck);
            _SetzeReduzierungenAnhandDerAktuellenOption(zurueck, spaltenpraefix);

            if (_AuswertungsdatenBerechner != null)
            {
                _AuswertungsdatenBerechner.SetzeBerechneteWerteIn(zurueck, vorgang, berechnungsArtDerKennzahlen);
            }

            return zurueck;
        }

        /// <summary>
        /// Sollte es in den Optionen für die Auswertung die Monatsfrequenz-Option geben, so auch bitte hier setzen.
        /// Hier wird dann ggf. ein Auswertungsergebnis geladen und es wird passend aufbereitet.
        /// </summary>
        /// <param name="daten"></param>
        private void _SetzeBezeichnungFuerMonatsFrequenz(KerKompaktAbbildung daten)
        {
            // Without the month-frequency option, keys and labels stay as read from the row.
            if (!_AuswertungsOptionen.Monatsfrequenz)
            {
                return;
            }

            // Month and year are read twice: as int for the numeric key and as IComparable for the
            // display label.
            int monat = _ErmittleWertAus<int>("data_monat");
            int jahr = _ErmittleWertAus<int>("data_jahr");
            string bez = string.Format("{0} {1}", _ErmittleWertAus<IComparable>("data_monat"), _ErmittleWertAus<IComparable>("data_jahr"));

            daten.MonatJahr = bez;

            // The month key goes into the first free level after the deepest filled one. With
            // levels 1 and 2 filled, it becomes level 3. Kennzeichen4 is only ever set here.
            if (daten.Kennzeichen3 != null)
            {
                // year*100+month puts the month in the last two digits, so month 7 gives a key
                // ending in 07, and keys order by year and then month while month stays below 100.
                daten.Kennzeichen4 = jahr * 100 + monat;
                daten.Bezeichnung4 = bez;
            }
            else if (daten.Kennzeichen2 != null)
            {
                daten.Kennzeichen3 = jahr * 100 + monat;
                daten.Bezeichnung3 = bez;
            }
            else
            {
                daten.Kennzeichen2 = jahr * 100 + monat;
                daten.Bezeichnung2 = bez;
            }
        }

        /// <summary>
        /// Sets the Wareneinsatz calculation from the record's Wareneinsatz values and the options.
        /// Records missing either Umsatz or Bestand are left unchanged.
        /// </summary>
        private void _SetzeFelderFuerWareneinsatz(KerKompaktAbbildung daten)
        {
            if (daten.Umsatz == null || daten.Bestand == null)
            {
                return;
            }

            daten.WareneinsatzKalkulation = _AuswertungsdatenBerechner.BerechneSollKalkulation(
                daten.WareneinsatzEkNetto,
                daten.WareneinsatzEkBrutto,
                daten.WareneinsatzVkAuswertBrutto,
                daten.WareneinsatzVkAuswertNetto,
                _AuswertungsOptionen);
        }

        #endregion
    }
}
