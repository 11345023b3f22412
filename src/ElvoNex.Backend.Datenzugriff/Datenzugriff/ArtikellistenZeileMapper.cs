/*
 * Reads article list rows for one mandant through a single SELECT whose field list, joins and sort
 * order come from an ISqlErsteller. HoleArtikellistenZeilenFuer first rejects missing result
 * columns. It then lets the SqlErsteller build its placeholder texts from the server parameters,
 * filter, columns and list definitions, copies those texts into the SELECT template and hands the
 * statement to the inherited filter query. The placeholder texts live on the SqlErsteller between
 * Erstelle and the replacements, so Erstelle must run first in each call. ErzeugeDatenObjektAus
 * turns each returned record into an ArtikellistenZeile by column name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen.Abbildungen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikellistenZeileMapper : DatenMapper<ArtikellistenZeile>, IArtikellistenZeileMapper
    {
        /// <summary>
        /// Builder whose placeholder properties (field list, join, order by) are filled by Erstelle
        /// and read back while the statement is assembled; one instance serves every call on this
        /// mapper.
        /// </summary>
        private readonly ISqlErsteller _SqlErsteller;

        /// <summary>
        /// Uses a fresh SqlErsteller; the other constructor lets a different ISqlErsteller be
        /// supplied.
        /// </summary>
        public ArtikellistenZeileMapper()
            : this(new SqlErsteller())
        {
        }

        private string _SqlSelectArtikellistenZeile = @"
SELECT TOP 2000 <<PlatzhalterFeldListe>>
  FROM dbo.agru
  <<PlatzhalterJoin>>
  WHERE agru_mandant = @Mandant <<PlatzhalterWhere>>
  <<PlatzhalterOrderBy>>
";

        public ArtikellistenZeileMapper(ISqlErsteller sqlErsteller)
        {
            _SqlErsteller = sqlErsteller;
        }

        /// <summary>
        /// On both early exits the result is an empty collection, not null, and no query is sent.
        /// </summary>
        public ObservableCollection<ArtikellistenZeile> HoleArtikellistenZeilenFuer(ServerParameter parameter, IList<Filterkriterium> filter,
            IList<Ferg> ergebnisSpalten, ArtikellistenDefinitionen listenDefinitionen)
        {
            // With null or zero result columns nothing is built or queried, since a SELECT without
            // fields could not be formed.
            if (!_SindDieErgebnissplatenGueltig(ergebnisSpalten))
            {
                return new ObservableCollection<ArtikellistenZeile>();
            }
            
            // Must come before every read of the SqlErsteller's placeholder properties below,
            // because those hold whatever the last Erstelle call produced.
            _ErstellePlatzhalter(parameter, filter, ergebnisSpalten, listenDefinitionen);

            // An empty field list would leave "SELECT TOP 2000" with nothing to select, so the
            // error is logged with the caller's user id and the method returns early.
            if (string.IsNullOrEmpty(_SqlErsteller.PlatzhalterFeldListe))
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, "Fehler beim Ermittlen der FeldListe.", parameter.UserId,
                    nameof(ArtikellistenZeileMapper));
                return new ObservableCollection<ArtikellistenZeile>();
            }

            var sqlSelect = _ErsetzeDiePlatzhalterInSelectStatement();

            // The filter goes along with the finished statement to the inherited
            // _HoleAlleFuerFilter, whose result is returned unchanged.
            return _HoleAlleFuerFilter(parameter, filter, sqlSelect);
        }

        private void _ErstellePlatzhalter(ServerParameter parameter, IList<Filterkriterium> filter, IList<Ferg> ergebnisSpalten, ArtikellistenDefinitionen listenDefinitionen)
        {
            _SqlErsteller.Erstelle(parameter, filter, ergebnisSpalten, listenDefinitionen);
        }

        /// <summary>
        /// Null and empty lists both count as invalid; Any stops after the first element.
        /// </summary>
        private bool _SindDieErgebnissplatenGueltig(IEnumerable<Ferg> ergebnisSpalten)
        {
            return ergebnisSpalten != null && ergebnisSpalten.Any();
        }

        /// <summary>
        /// Each Replace swaps every occurrence of its marker; a null text from the SqlErsteller
        /// removes the marker, because string.Replace treats a null new value as empty.
        /// </summary>
        private string _ErsetzeDiePlatzhalterInSelectStatement()
        {
            var sqlSelect = _SqlSelectArtikellistenZeile.Replace("<<PlatzhalterFeldListe>>", _SqlErsteller.PlatzhalterFeldListe);
            sqlSelect = sqlSelect.Replace("<<PlatzhalterJoin>>", _SqlErsteller.PlatzhalterJoin);
            sqlSelect = sqlSelect.Replace("<<PlatzhalterOrderBy>>", _ErstellePlatzhalterOrderBy());
            return sqlSelect;
        }

        /// <summary>
        /// Adds the keyword only when there is something to sort by: for example "agru_anr" becomes
        /// "ORDER BY agru_anr", while null or empty yields an empty string, so the marker vanishes.
        /// </summary>
        private string _ErstellePlatzhalterOrderBy()
        {
            if (!string.IsNullOrEmpty(_SqlErsteller.PlatzhalterOrderBy))
            {
                return "ORDER BY " + _SqlErsteller.PlatzhalterOrderBy;
            }

            return string.Empty;
        }

        /// <summary>
        /// Every property is read by column name through the inherited _ErmittleWert, so a column
        /// renamed in the field list built by the SqlErsteller has to be renamed here as well.
        /// </summary>
        public override ArtikellistenZeile ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // lief_lief and aaus_lagernum arrive as decimal and are cast to int. The cast cuts off
            // any fraction (12.7 becomes 12) and throws an OverflowException for values outside
            // the int range. arvk_vk_soll is read as decimal?, while the other price fields use
            // plain decimal.
            return new ArtikellistenZeile
            {
                // ReSharper disable InconsistentNaming
                agru_mandant = _ErmittleWert<byte>(datensatz, "agru_mandant"),
                agru_key_agru = _ErmittleWert<int>(datensatz, "agru_key_agru"),
                aaus_key_aaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus"),
                agru_anr = _ErmittleWert<string>(datensatz, "agru_anr"),
                agru_libez = _ErmittleWert<string>(datensatz, "agru_libez"),
                aaus_lianr = _ErmittleWert<string>(datensatz, "aaus_lianr"),
                lief_lief = (int)_ErmittleWert<decimal>(datensatz, "lief_lief"),
                lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz"),
                arvk_vk_soll = _ErmittleWert<decimal?>(datensatz, "arvk_vk_soll"),
                aaus_bild_name = _ErmittleWert<string>(datensatz, "aaus_bild_name"), 
                agru_matchcode = _ErmittleWert<int>(datensatz, "agru_matchcode"),
                aaus_farbe = _ErmittleWert<string>(datensatz, "aaus_farbe"),
                farb_bez = _ErmittleWert<string>(datensatz, "farb_bez"),
                aaus_weite = _ErmittleWert<string>(datensatz, "aaus_weite"),
                weit_bez = _ErmittleWert<string>(datensatz, "weit_bez"),
                agru_trademark = _ErmittleWert<string>(datensatz, "agru_trademark"),
                trmk_bez = _ErmittleWert<string>(datensatz, "trmk_bez"),
                agru_warengrp = _ErmittleWert<string>(datensatz, "agru_warengrp"),
                aaus_katalognr = _ErmittleWert<string>(datensatz, "aaus_katalognr"),
                wgru_bez = _ErmittleWert<string>(datensatz, "wgru_bez"),
                arek_brutto = _ErmittleWert<decimal>(datensatz, "arek_brutto"),
                arek_rabatt = _ErmittleWert<decimal>(datensatz, "arek_rabatt"),
                arek_kosten = _ErmittleWert<decimal>(datensatz, "arek_kosten"),
                arek_netto = _ErmittleWert<decimal>(datensatz, "arek_netto"),
                arvk_vk_redu = _ErmittleWert<decimal>(datensatz, "arvk_vk_redu"),
                arvk_aufs = _ErmittleWert<decimal>(datensatz, "arvk_aufs"),
                arvk_vk_akt = _ErmittleWert<decimal>(datensatz, "arvk_vk_akt"),
                arvk_mond = _ErmittleWert<decimal>(datensatz, "arvk_mond"),
                agru_gg = _ErmittleWert<string>(datensatz, "agru_gg"),
                agru_fedas = _ErmittleWert<string>(datensatz, "agru_fedas"),
                agru_fkat = _ErmittleWert<string>(datensatz, "agru_fkat"),
                fkat_bez = _ErmittleWert<string>(datensatz, "fkat_bez"),
                agru_ferl = _ErmittleWert<string>(datensatz, "agru_ferl"),
                ferl_bez = _ErmittleWert<string>(datensatz, "ferl_bez"),
                agru_fhpt = _ErmittleWert<string>(datensatz, "agru_fhpt"),
                fhpt_bez = _ErmittleWert<string>(datensatz, "fhpt_bez"),
                agru_funt = _ErmittleWert<string>(datensatz, "agru_funt"),
                funt_bez = _ErmittleWert<string>(datensatz, "funt_bez"),
                sais_saison = _ErmittleWert<byte>(datensatz, "sais_saison"),
                sais_bez = _ErmittleWert<string>(datensatz, "sais_bez"),
                agru_branche = _ErmittleWert<string>(datensatz, "agru_branche"),
                bran_bez = _ErmittleWert<string>(datensatz, "bran_bez"),
                agru_valuta = _ErmittleWert<int>(datensatz, "agru_valuta"),
                agru_risiko = _ErmittleWert<string>(datensatz, "agru_risiko"),
                risi_bez = _ErmittleWert<string>(datensatz, "risi_bez"),
                agru_ursprungsland = _ErmittleWert<string>(datensatz, "agru_ursprungsland"),
                aaus_matr = _ErmittleWert<string>(datensatz, "aaus_matr"),
                matr_bez = _ErmittleWert<string>(datensatz, "matr_bez"),
                aaus_form = _ErmittleWert<string>(datensatz, "aaus_form"),
                form_bez = _ErmittleWert<string>(datensatz, "form_bez"),
                aaus_absa = _ErmittleWert<string>(datensatz, "aaus_absa"),
                absa_bez = _ErmittleWert<string>(datensatz, "absa_bez"),
                agru_erlebnis = _ErmittleWert<string>(datensatz, "agru_erlebnis"),
                erle_bez = _ErmittleWert<string>(datensatz, "erle_bez"),
                aaus_sohle = _ErmittleWert<string>(datensatz, "aaus_sohle"),
                sohl_bez = _ErmittleWert<string>(datensatz, "sohl_bez"),
                aaus_futter = _ErmittleWert<string>(datensatz, "aaus_futter"),
                futt_bez = _ErmittleWert<string>(datensatz, "futt_bez"),
                aaus_lagernum = (int)_ErmittleWert<decimal>(datensatz, "aaus_lagernum"),
                aaus_lagerplatz = _ErmittleWert<string>(datensatz, "aaus_lagerplatz"),
                lage_bez = _ErmittleWert<string>(datensatz, "lage_bez"),
                aaus_eigenschaft1 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft1"),
                aaus_eigenschaft2 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft2"),
                attr_farb_bez = _ErmittleWert<string>(datensatz, "attr_farb_bez"),
                attr_matr_bez = _ErmittleWert<string>(datensatz, "attr_matr_bez"),
                aaus_NOS_Aktiv = _ErmittleWert<bool>(datensatz, "aaus_NOS_Aktiv"),
                agru_edi_artikel = _ErmittleWert<bool>(datensatz, "agru_edi_artikel"), 
                agru_jzkz = _ErmittleWert<byte>(datensatz, "agru_jzkz"), 
                jzkz_bez = _ErmittleWert<string>(datensatz, "jzkz_bez"), 
                agru_schaufensterartikel = _ErmittleWert<bool>(datensatz, "agru_schaufensterartikel"),
                agru_memo = _ErmittleWert<string>(datensatz, "agru_memo"),
                aaus_post_it = _ErmittleWert<DateTime>(datensatz, "aaus_post_it"), 
                attr_geschlecht = _ErmittleWert<int>(datensatz, "attr_geschlecht"), 
                ages_bez = _ErmittleWert<string>(datensatz, "ages_bez"),
                aaus_ordernr = _ErmittleWert<string>(datensatz, "aaus_ordernr")
                // ReSharper restore InconsistentNaming
            };
        }

        /// <summary>
        /// The statement is assembled per call in HoleArtikellistenZeilenFuer instead of in the
        /// generated SQL fields.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Wird nicht benötigt
        }

        protected override void _PruefeSchluesselFelder(ArtikellistenZeile element)
        {
            // Das Mapping wird nicht zum Update o.Ä. verwendet
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(ArtikellistenZeile element)
        {
            throw new System.NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(ArtikellistenZeile element)
        {
            throw new System.NotImplementedException();
        }
    }
}
