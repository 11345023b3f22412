/*
 * Maps rows of dbo.lief, always restricted to one Mandant, to Lief objects and back. The base
 * DatenMapper runs the statements set in _DefiniereGenerierteSqlStatements and
 * _DefiniereZusaetzlicheSqlStatements, calls ErzeugeDatenObjektAus and _AktualisiereDatenobjektAus
 * for each record read, and calls _ErstelleParameterListeFuerSpeicherung or
 * _ErstelleParameterListeFuerLoeschung for each write. The public lookups first store their
 * ServerParameter in _AktuelleServerParameter, because the private parameter builders read Mandant
 * and Editor from that field and not from an argument. Saves stamp the edit date and editor on
 * changed objects before the base class writes them, and SetzeLoeschKennzeichenBei marks a row as
 * deleted instead of removing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using DatenbankZugriff.Abfragen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;


namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// The typed base DatenMapper&lt;Lief&gt; owns the generic select, save and delete flow, and
    /// this class supplies the lief SQL texts, the column mapping and the extra queries declared by
    /// ILiefMapper.
    /// </summary>
    public class LiefMapper : 
                      DatenMapper<Lief>
                      , ILiefMapper
    {

        const string _SelectEinen =
@"SELECT * FROM dbo.lief WHERE lief_mandant = @Mandant AND lief_key_lief = @LiefKey";

        const string _UpdateDeldat = 
@"UPDATE dbo.lief SET lief_deldat = GETDATE(), lief_deleditor = @Editor, lief_editdat = GETDATE(), lief_editor = @Editor WHERE lief_mandant = @Mandant AND lief_key_lief = @LiefKey";

        /// <summary>
        /// ISNULL turns NULL numbers into 0 before MAX; for numbers 5, NULL and 12 the result is
        /// 12, and for rows whose numbers are all NULL it is 0.
        /// </summary>
        const string _SqlSelectMaxLiefLief = 
@"SELECT MAX(ISNULL(lief_lief, 0)) AS lief_lief FROM dbo.lief WHERE lief_mandant = @Mandant";

        const string _SelectFuerIln = @"
SELECT lief.*, adre.adre_gln
FROM dbo.lief 
LEFT JOIN dbo.adre ON adre_mandant = lief_mandant
                  AND adre_typ = 1
				  AND adre_key_adre = lief_key_lief
				  AND adre_gln IS NOT NULL
				  AND ISNULL(adre_gln, '') = @LiefIln
WHERE lief_mandant = @Mandant
  AND lief_deldat IS NULL
  AND (lief_ilnummer = @LiefIln OR adre_gln = @LiefIln)
ORDER BY lief_lief";

        /// <summary>
        /// Unlike _SelectFuerIln the join does not test the GLN value, and the
        /// &lt;&lt;PlatzhalterWhere&gt;&gt; marker sits after the fixed conditions;
        /// HoleFuerIlnListe passes this text to _HoleAlleFuerFilter together with its IN criteria
        /// on lief_ilnummer and adre_gln.
        /// </summary>
        const string _SelectFuerIlnListe = @"
SELECT lief.*, adre.adre_gln
FROM dbo.lief 
LEFT JOIN dbo.adre ON adre_mandant = lief_mandant
                  AND adre_typ = 1
				  AND adre_key_adre = lief_key_lief
WHERE lief_mandant = @Mandant
  AND lief_deldat IS NULL
 <<PlatzhalterWhere>>
ORDER BY lief_lief";


        /// <summary>
        /// Returns only four columns and has no lief_deldat condition, so rows marked as deleted
        /// are part of the import list.
        /// </summary>
        const string _SelectFuerArtikelImport = @"
SELECT lief_ilnummer, lief_lief, lief_kurz , lief_key_lief
  FROM dbo.lief 
 WHERE lief_mandant = @Mandant";


        /// <summary>
        /// Shared state between a public method and the parameter builders; each builder reads
        /// Mandant or Editor from here, so the field has to be set before one of them runs.
        /// </summary>
        private ServerParameter _AktuelleServerParameter;
        /// <summary>
        /// Set only in _DefiniereGenerierteSqlStatements and _DefiniereZusaetzlicheSqlStatements;
        /// the two e-mail statements are chosen by HoleAlleLieferantenMitEmailadresse.
        /// </summary>
        private string _SqlSelectAlleMitBezeichnung, _SqlSelectAlleLiefsMitEmailadresseHausanschrift, _SqlSelectAlleLiefsMitEmailadresseRuecksendeanschrift;



        protected override void _DefiniereGenerierteSqlStatements()
        {
            // SELECT
            _SqlSelectAlle =
@"
SELECT * FROM dbo.lief 
 WHERE lief_mandant = @Mandant
   AND lief_deldat IS NULL";

            // SELECT EINEN

            _SqlSelectEinen = 
@"SELECT * FROM dbo.lief WHERE lief_mandant = @LiefMandant   AND lief_key_lief = @LiefKeyLief";

            // DELETE
            _SqlDelete =
@"DELETE FROM dbo.lief WHERE lief_mandant = @LiefMandant   AND lief_key_lief = @LiefKeyLief"; 


            // UPDATE
            _SqlUpdate =
@" UPDATE dbo.lief    SET lief_land = @LiefLand,        lief_spr = @LiefSpr,        lief_verein = @LiefVerein,        lief_lief = @LiefLief,        lief_kurz = @LiefKurz,        lief_konz = @LiefKonz,        lief_memo = @LiefMemo,        lief_mime = @LiefMime,        lief_miwe = @LiefMiwe,        lief_vpe1 = @LiefVpe1,        lief_vpe2 = @LiefVpe2,        lief_vpe3 = @LiefVpe3,        lief_vpe4 = @LiefVpe4,        lief_vpe5 = @LiefVpe5,        lief_vpe6 = @LiefVpe6,        lief_kunr = @LiefKunr,        lief_ust_ident = @LiefUstIdent,        lief_aufs = @LiefAufs,        lief_retz = @LiefRetz,        lief_waer = @LiefWaer,        lief_risiko = @LiefRisiko,        lief_lbed = @LiefLbed,        lief_zbed = @LiefZbed,        lief_passwort = @LiefPasswort,        lief_liefver_nr = @LiefLiefverNr,        lief_liefzis_nr = @LiefLiefzisNr,        lief_editor = @LiefEditor,        lief_editdat = @LiefEditdat,        lief_ilnummer = @LiefIlnummer,        lief_direktliefer = @LiefDirektliefer,        lief_Anlagedatum = @LiefAnlagedatum,        lief_deleditor = @LiefDeleditor,        lief_deldat = @LiefDeldat,        lief_praemie = @LiefPraemie,        lief_praedat = @LiefPraedat,        lief_Panel_offen_Datum_ab = @LiefPanelOffenDatumAb,        lief_Panel_offen_Datum_bis = @LiefPanelOffenDatumBis,        lief_EDI_Artikelanlage = @LiefEDIArtikelanlage,        lief_edi_bemerkungsfeld = @LiefEdiBemerkungsfeld,        lief_edi_teilnahme = @LiefEdiTeilnahme,        lief_edi_modbest_tausch = @LiefEdiModbestTausch,        lief_edi_transferart = @LiefEdiTransferart,        lief_edi_server1 = @LiefEdiServer1,        lief_edi_server2 = @LiefEdiServer2,        lief_edi_login = @LiefEdiLogin,        lief_edi_password_private = @LiefEdiPasswordPrivate,        lief_edi_password_public = @LiefEdiPasswordPublic,        lief_edi_format = @LiefEdiFormat,        lief_edi_pfad_order = @LiefEdiPfadOrder,        lief_edi_pfad_kataloge = @LiefEdiPfadKataloge,        lief_edi_pfad_bilder = @LiefEdiPfadBilder,        lief_Valuta = @LiefValuta,        lief_farbe_uebernehmen = @LiefFarbeUebernehmen,        lief_edi_keine_zuordnung = @LiefEdiKeineZuordnung,        lief_EDEM_Abse = @LiefEDEMAbse,        lief_EDEM_Empf = @LiefEDEMEmpf,        lief_gh = @LiefGh,        lief_trademark = @LiefTrademark,        lief_rechkontrol_aktiv = @LiefRechkontrolAktiv,        lief_mit_vertrauenslimit = @LiefMitVertrauenslimit,        lief_vertrauenslimit = @LiefVertrauenslimit,        lief_ansart_retoure = @LiefAnsartRetoure,        lief_retouren_konditionen = @LiefRetourenKonditionen,        lief_retouren_filialweise = @LiefRetourenFilialweise,        lief_retouren_mwst = @LiefRetourenMwst,         lief_key_lief_bevorzugt = @LiefBevorzugt,         lief_mbw = @LiefMbw,         lief_ek_abwicklung = @LiefEkAbwicklung,        lief_edi_abrufart = @LiefEdiAbrufart,        lief_key_mkto_versand = @LiefKeyMktoVersand,        lief_key_mkto_abruf = @LiefKeyMktoAbruf WHERE lief_mandant = @LiefMandant   AND lief_key_lief = @LiefKeyLief";

            // INSERT
            _SqlInsert =
@"INSERT dbo.lief (lief_mandant, lief_key_lief, lief_land, lief_spr,   lief_verein, lief_lief, lief_kurz, lief_konz,   lief_memo, lief_mime, lief_miwe, lief_vpe1,   lief_vpe2, lief_vpe3, lief_vpe4, lief_vpe5,   lief_vpe6, lief_kunr, lief_ust_ident, lief_aufs,   lief_retz, lief_waer, lief_risiko, lief_lbed,   lief_zbed, lief_passwort, lief_liefver_nr, lief_liefzis_nr,   lief_editor, lief_editdat, lief_ilnummer, lief_direktliefer,   lief_Anlagedatum, lief_deleditor, lief_deldat, lief_praemie,   lief_praedat, lief_Panel_offen_Datum_ab, lief_Panel_offen_Datum_bis, lief_EDI_Artikelanlage,   lief_edi_bemerkungsfeld, lief_edi_teilnahme, lief_edi_modbest_tausch, lief_edi_transferart,   lief_edi_server1, lief_edi_server2, lief_edi_login, lief_edi_password_private,   lief_edi_password_public, lief_edi_format, lief_edi_pfad_order, lief_edi_pfad_kataloge,   lief_edi_pfad_bilder, lief_Valuta, lief_farbe_uebernehmen, lief_edi_keine_zuordnung,   lief_EDEM_Abse, lief_EDEM_Empf, lief_gh, lief_trademark,   lief_rechkontrol_aktiv, lief_mit_vertrauenslimit, lief_vertrauenslimit, lief_ansart_retoure,  lief_retouren_konditionen, lief_retouren_filialweise, lief_retouren_mwst, lief_key_lief_bevorzugt,  lief_mbw, lief_ek_abwicklung, lief_edi_abrufart, lief_key_mkto_versand,   lief_key_mkto_abruf) VALUES (@LiefMandant, @LiefKeyLief, @LiefLand, @LiefSpr,   @LiefVerein, @LiefLief, @LiefKurz, @LiefKonz,   @LiefMemo, @LiefMime, @LiefMiwe, @LiefVpe1,   @LiefVpe2, @LiefVpe3, @LiefVpe4, @LiefVpe5,   @LiefVpe6, @LiefKunr, @LiefUstIdent, @LiefAufs,   @LiefRetz, @LiefWaer, @LiefRisiko, @LiefLbed,   @LiefZbed, @LiefPasswort, @LiefLiefverNr, @LiefLiefzisNr,   @LiefEditor, @LiefEditdat, @LiefIlnummer, @LiefDirektliefer,   @LiefAnlagedatum, @LiefDeleditor, @LiefDeldat, @LiefPraemie,   @LiefPraedat, @LiefPanelOffenDatumAb, @LiefPanelOffenDatumBis, @LiefEDIArtikelanlage,   @LiefEdiBemerkungsfeld, @LiefEdiTeilnahme, @LiefEdiModbestTausch, @LiefEdiTransferart,   @LiefEdiServer1, @LiefEdiServer2, @LiefEdiLogin, @LiefEdiPasswordPrivate,   @LiefEdiPasswordPublic, @LiefEdiFormat, @LiefEdiPfadOrder, @LiefEdiPfadKataloge,   @LiefEdiPfadBilder, @LiefValuta, @LiefFarbeUebernehmen, @LiefEdiKeineZuordnung,   @LiefEDEMAbse, @LiefEDEMEmpf, @LiefGh, @LiefTrademark,   @LiefRechkontrolAktiv, @LiefMitVertrauenslimit, @LiefVertrauenslimit, @LiefAnsartRetoure,  @LiefRetourenKonditionen, @LiefRetourenFilialweise, @LiefRetourenMwst, @LiefBevorzugt,  @LiefMbw, @LiefEkAbwicklung, @LiefEdiAbrufart, @LiefKeyMktoVersand,   @LiefKeyMktoAbruf)";

            // DELETE FÜR FILTER

            _SqlDeleteFuerFilter = "DELETE FROM dbo.lief WHERE lief_mandant = @Mandant";

            // The conditions on adre_typ and adre_ansart stand in the WHERE clause, so a lief row
            // without a matching type 1, ansart 1 address row is dropped despite the LEFT JOIN.
            _SqlSelectAlleLiefsMitEmailadresseHausanschrift = @"
SELECT lief.*, adre_email
  FROM dbo.lief
  LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief
 WHERE lief_mandant = @Mandant AND lief_deldat IS NULL AND adre_typ = 1 AND adre_ansart = 1 
<<PlatzhalterWhere>>
 ORDER BY lief_key_lief";

            // ISNULL picks the address type from lief_ansart_retoure: a value of 3 selects the
            // address row with adre_ansart 3, and NULL falls back to 1, which gives the same
            // address as the Hausanschrift statement.
            _SqlSelectAlleLiefsMitEmailadresseRuecksendeanschrift = @"
SELECT lief.*, adre_email
  FROM dbo.lief
  LEFT JOIN dbo.adre ON adre_mandant = lief_mandant AND adre_key_adre = lief_key_lief
 WHERE lief_mandant = @Mandant AND lief_deldat IS NULL AND adre_typ = 1 AND adre_ansart = ISNULL(lief_ansart_retoure, 1) 
<<PlatzhalterWhere>>
 ORDER BY lief_key_lief";

        }

        /// <summary>
        /// Stamps edit date and editor first, so the values written by base.Speichere already carry
        /// them.
        /// </summary>
        public override void Speichere(ServerParameter serverParameter, Lief element)
        {
            _SetzeEditdat(serverParameter, element);

            base.Speichere(serverParameter, element);
        }

        /// <summary>
        /// Every element is stamped before the base call writes any of them; a null list makes the
        /// foreach throw a NullReferenceException before anything is saved.
        /// </summary>
        public override void SpeichereListe(ServerParameter serverParameter, IList<Lief> elemente)
        {
            foreach (Lief lief in elemente)
            {
                _SetzeEditdat(serverParameter, lief);
            }
            base.SpeichereListe(serverParameter, elemente);
        }

        /// <summary>
        /// Calls _Initialisiere before running the statement and stores the ServerParameter for the
        /// parameter builders.
        /// </summary>
        public IList<Lief> HoleAlleFuerArtikelImport(ServerParameter serverParameter)
        {
            _AktuelleServerParameter = serverParameter;
            _Initialisiere();
            return _FuehreSqlStatementAus(serverParameter, _SelectFuerArtikelImport);
        }

        /// <summary>
        /// Sets _AktuelleServerParameter first, because _ErstelleParameterListe reads the Mandant
        /// from it when the argument list is built.
        /// </summary>
        public IList<Lief> HoleFuerIln(ServerParameter serverParameter, string iln)
        {
            _AktuelleServerParameter = serverParameter;
            return _HoleElementeFuer(serverParameter, _SelectFuerIln, _ErstelleParameterListe(iln));
        }

        /// <summary>
        /// Combines two IN conditions with ODER, so a row qualifies when either its own
        /// lief_ilnummer or the GLN of its type 1 address is in the list.
        /// </summary>
        public IList<Lief> HoleFuerIlnListe(ServerParameter serverParameter, IList<string> listeIln)
        {
            _AktuelleServerParameter = serverParameter;
            // For the list "A1" and "B'2" this yields the single string 'A1', 'B''2', which serves
            // as the value of both IN conditions.
            var filterkriterien = _FuegeListeIlnZusammen(listeIln);
            var filter = new List<Filterkriterium>() {   new Filterkriterium() 
                                                     { Filtertyp = Filtertyp.ODER, 
                                                       FilterListe =  new List<Filterkriterium>() 
                                                                      {  Filterkriterium.FilterkriteriumFuer(Filtertyp.DIREKTVERGLEICH, Operator.SelectIn, "lief_ilnummer", filterkriterien),
                                                                         Filterkriterium.FilterkriteriumFuer(Filtertyp.DIREKTVERGLEICH, Operator.SelectIn, "adre_gln", filterkriterien)
                                                                      }
                                                      }
                                                   };

            // Runs _SelectFuerIlnListe with the filter in place of its <<PlatzhalterWhere>>
            // marker.
            return this._HoleAlleFuerFilter(serverParameter, filter, _SelectFuerIlnListe);

        }

        /// <summary>
        /// Soft-deleted rows are returned as well, because _SelectEinen has no lief_deldat
        /// condition; when no row matches, FirstOrDefault returns the default value of Lief.
        /// </summary>
        public Lief LadeEinen(ServerParameter serverParameter, int keyLief)
        {
            _AktuelleServerParameter = serverParameter;
            return _HoleElementeFuer(serverParameter, _SelectEinen, _ParameterFuerMandantUndKeyLief(keyLief)).FirstOrDefault();
        }


        protected IDataParameter[] _ErstelleParameterListe(string iln)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", _AktuelleServerParameter.Mandant),
                Abfragen.ErzeugeParameter("@LiefIln", iln)
            };

            return parameter;
        }


        /// <summary>
        /// Ermittelt die aktuell höchste Lieferantennummer
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <returns>Höchste Lieferantennummer</returns>
        public decimal ErmittleMaxLieferantennummer(ServerParameter serverParameter)
        {
            // This method does not set _AktuelleServerParameter and passes no parameter array of
            // its own for @Mandant.
            var liefs = _FuehreSqlStatementAus(serverParameter, _SqlSelectMaxLiefLief);

            // Returns 0 both for a null result and for an empty list.
            if (liefs == null || !liefs.Any())
            {
                return 0;
            }

            // The aggregate query yields at most one row, so only the first element is read.
            return liefs[0].lief_lief;	
        }


        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Joins dbo.lief to itself as B to resolve lief_key_lief_bevorzugt into that row's
            // number and short name, and joins mkto and edem twice each (E/F, C/D) so that the two
            // columns pointing into the same table get separate aliases such as mkto_versand and
            // mkto_abruf; there is no lief_deldat condition.
            _SqlSelectAlleMitBezeichnung =
@"
SELECT land_bez, spra_bez, waer_bez, vere_bez, prae_bez, prae_ab, prae_bis, risi_bez, trmk_bez,
B.lief_lief AS lief_lief_bevorzugt, B.lief_kurz AS lief_kurz_bevorzugt, E.mkto_bez AS mkto_versand, F.mkto_bez AS mkto_abruf, C.edem_bez AS edem_absender, D.edem_bez AS edem_empfaenger, A.* 
FROM dbo.lief as A
LEFT JOIN dbo.lief as B ON A.lief_key_lief_bevorzugt = B.lief_key_lief AND B.lief_mandant = @Mandant
LEFT JOIN dbo.land ON land_land = A.lief_land AND land_mandant = @Mandant
LEFT JOIN dbo.spra ON spra_spr = A.lief_spr AND spra_mandant = @Mandant
LEFT JOIN dbo.waer ON waer_waer = A.lief_waer AND waer_mandant = @Mandant
LEFT JOIN dbo.vere ON vere_verein = A.lief_verein AND vere_mandant = @Mandant
LEFT JOIN dbo.prae ON prae_praemie = A.lief_praemie AND prae_mandant = @Mandant
LEFT JOIN dbo.risi ON risi_risiko = A.lief_risiko AND risi_mandant = @Mandant
LEFT JOIN dbo.trmk ON trmk_trademark = A.lief_trademark AND trmk_mandant = @Mandant
LEFT JOIN dbo.mkto E ON E.mkto_key_mkto = A.lief_key_mkto_versand AND E.mkto_mandant = @Mandant
LEFT JOIN dbo.mkto F ON F.mkto_key_mkto = A.lief_key_mkto_Abruf AND F.mkto_mandant = @Mandant
LEFT JOIN dbo.edem C ON C.edem_edem = A.lief_EDEM_Abse AND C.edem_mandant = @Mandant
LEFT JOIN dbo.edem D ON D.edem_edem = A.lief_EDEM_Empf AND D.edem_mandant = @Mandant
WHERE A.lief_mandant = @Mandant
";


        }

        /// <summary>
        /// Copies the columns that only the joined statements deliver onto an object already built
        /// by ErzeugeDatenObjektAus; adre_gln comes from the two GLN selects, adre_email from the
        /// two e-mail selects, and the *_bez, prae_ab/prae_bis and *_bevorzugt values from
        /// _SqlSelectAlleMitBezeichnung.
        /// </summary>
        protected override Lief _AktualisiereDatenobjektAus(IDataRecord datensatz, Lief element)
        {
            element.land_bez = _ErmittleWert<string>(datensatz, "land_bez");

            element.spra_bez = _ErmittleWert<string>(datensatz, "spra_bez");

            element.waer_bez = _ErmittleWert<string>(datensatz, "waer_bez");

            element.vere_bez = _ErmittleWert<string>(datensatz, "vere_bez");

            element.prae_bez = _ErmittleWert<string>(datensatz, "prae_bez");

            element.prae_ab = _ErmittleWert<DateTime?>(datensatz, "prae_ab");

            element.prae_bis = _ErmittleWert<DateTime?>(datensatz, "prae_bis");

            element.risi_bez = _ErmittleWert<string>(datensatz, "risi_bez");

            element.trmk_bez = _ErmittleWert<string>(datensatz, "trmk_bez");

            element.adre_gln = _ErmittleWert<string>(datensatz, "adre_gln");

            // The alias lief_lief_bevorzugt holds the number of the row referenced by
            // lief_key_lief_bevorzugt, not a key.
            element.lief_lief_bevorzugt = _ErmittleWert<decimal?>(datensatz, "lief_lief_bevorzugt");

            element.lief_kurz_bevorzugt = _ErmittleWert<string>(datensatz, "lief_kurz_bevorzugt");

            // The column aliases mkto_versand, mkto_abruf, edem_absender and edem_empfaenger
            // differ from the property names ending in _bez, so renaming an alias in the SQL means
            // changing the string here too.
            element.mkto_versand_bez = _ErmittleWert<string>(datensatz, "mkto_versand");

            element.mkto_abruf_bez = _ErmittleWert<string>(datensatz, "mkto_abruf");

            element.edem_absender_bez = _ErmittleWert<string>(datensatz, "edem_absender");

            element.edem_empfaenger_bez = _ErmittleWert<string>(datensatz, "edem_empfaenger");

            element.adre_email = _ErmittleWert<string>(datensatz, "adre_email");


            return element;
        }

        /// <summary>
        /// Unlike the other lookups, this method does not set _AktuelleServerParameter; it hands
        /// the given ServerParameter to the base filter method together with
        /// _SqlSelectAlleMitBezeichnung.
        /// </summary>
        public ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(parameter, filterkriterien, _SqlSelectAlleMitBezeichnung);
        }


        /// <summary>
        /// Setzt das Löschkennzeichen beim Lieferanten.
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <param name="keyLief">Schlüssel des Lieferanten</param>
        public int SetzeLoeschKennzeichenBei(ServerParameter serverParameter, int keyLief)
        {
            // Must come before _ParameterFuerUpdate, which reads Mandant and Editor from this
            // field.
            _AktuelleServerParameter = serverParameter;
            var parameter = _ParameterFuerUpdate(keyLief);
            // Returns the integer that Abfragen.FuehreStatementAus returns for the UPDATE.
            return Abfragen.FuehreStatementAus(_AktuelleServerParameter, _UpdateDeldat, parameter, CommandType.Text);
        }


        private IDataParameter[] _ParameterFuerMandantUndKeyLief(int keyLief)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", _AktuelleServerParameter.Mandant),
                Abfragen.ErzeugeParameter("@LiefKey", keyLief)
            };

            return parameter;
        }

        /// <summary>
        /// Binds the three names used by _UpdateDeldat; the editor comes from the stored
        /// ServerParameter and not from the row.
        /// </summary>
        private IDataParameter[] _ParameterFuerUpdate(int keyLief)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@Mandant", _AktuelleServerParameter.Mandant),
                Abfragen.ErzeugeParameter("@Editor", _AktuelleServerParameter.Editor),
                Abfragen.ErzeugeParameter("@LiefKey", keyLief)
            };

            return parameter;
        }




        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Lief element)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@LiefMandant", element.lief_mandant),
                Abfragen.ErzeugeParameter("@LiefKeyLief", element.lief_key_lief),
                Abfragen.ErzeugeParameter("@LiefLand", element.lief_land),
                Abfragen.ErzeugeParameter("@LiefSpr", element.lief_spr),
                Abfragen.ErzeugeParameter("@LiefVerein", element.lief_verein),
                Abfragen.ErzeugeParameter("@LiefLief", element.lief_lief),
                Abfragen.ErzeugeParameter("@LiefKurz", element.lief_kurz),
                Abfragen.ErzeugeParameter("@LiefKonz", element.lief_konz),
                Abfragen.ErzeugeParameter("@LiefMemo", element.lief_memo),
                Abfragen.ErzeugeParameter("@LiefMime", element.lief_mime),
                Abfragen.ErzeugeParameter("@LiefMiwe", element.lief_miwe),
                Abfragen.ErzeugeParameter("@LiefVpe1", element.lief_vpe1),
                Abfragen.ErzeugeParameter("@LiefVpe2", element.lief_vpe2),
                Abfragen.ErzeugeParameter("@LiefVpe3", element.lief_vpe3),
                Abfragen.ErzeugeParameter("@LiefVpe4", element.lief_vpe4),
                Abfragen.ErzeugeParameter("@LiefVpe5", element.lief_vpe5),
                Abfragen.ErzeugeParameter("@LiefVpe6", element.lief_vpe6),
                Abfragen.ErzeugeParameter("@LiefKunr", element.lief_kunr),
                Abfragen.ErzeugeParameter("@LiefUstIdent", element.lief_ust_ident),
                Abfragen.ErzeugeParameter("@LiefAufs", element.lief_aufs),
                Abfragen.ErzeugeParameter("@LiefRetz", element.lief_retz),
                Abfragen.ErzeugeParameter("@LiefWaer", element.lief_waer),
                Abfragen.ErzeugeParameter("@LiefRisiko", element.lief_risiko),
                Abfragen.ErzeugeParameter("@LiefLbed", element.lief_lbed),
                Abfragen.ErzeugeParameter("@LiefZbed", element.lief_zbed),
                Abfragen.ErzeugeParameter("@LiefPasswort", element.lief_passwort),
                Abfragen.ErzeugeParameter("@LiefLiefverNr", element.lief_liefver_nr),
                Abfragen.ErzeugeParameter("@LiefLiefzisNr", element.lief_liefzis_nr),
                Abfragen.ErzeugeParameter("@LiefEditor", element.lief_editor),
                Abfragen.ErzeugeParameter("@LiefEditdat", element.lief_editdat),
                Abfragen.ErzeugeParameter("@LiefIlnummer", element.lief_ilnummer),
                Abfragen.ErzeugeParameter("@LiefDirektliefer", element.lief_direktliefer),
                Abfragen.ErzeugeParameter("@LiefAnlagedatum", element.lief_anlagedatum),
                Abfragen.ErzeugeParameter("@LiefDeleditor", element.lief_deleditor),
                Abfragen.ErzeugeParameter("@LiefDeldat", element.lief_deldat),
                Abfragen.ErzeugeParameter("@LiefPraemie", element.lief_praemie),
                Abfragen.ErzeugeParameter("@LiefPraedat", element.lief_praedat),
                Abfragen.ErzeugeParameter("@LiefPanelOffenDatumAb", element.lief_panel_offen_datum_ab),
                Abfragen.ErzeugeParameter("@LiefPanelOffenDatumBis", element.lief_panel_offen_datum_bis),
                Abfragen.ErzeugeParameter("@LiefEDIArtikelanlage", element.lief_edi_artikelanlage),
                Abfragen.ErzeugeParameter("@LiefEdiBemerkungsfeld", element.lief_edi_bemerkungsfeld),
                Abfragen.ErzeugeParameter("@LiefEdiTeilnahme", element.lief_edi_teilnahme),
                Abfragen.ErzeugeParameter("@LiefEdiModbestTausch", element.lief_edi_modbest_tausch),
                Abfragen.ErzeugeParameter("@LiefEdiTransferart", element.lief_edi_transferart),
                Abfragen.ErzeugeParameter("@LiefEdiServer1", element.lief_edi_server1),
                Abfragen.ErzeugeParameter("@LiefEdiServer2", element.lief_edi_server2),
                Abfragen.ErzeugeParameter("@LiefEdiLogin", element.lief_edi_login),
                Abfragen.ErzeugeParameter("@LiefEdiPasswordPrivate", element.lief_edi_password_private),
                Abfragen.ErzeugeParameter("@LiefEdiPasswordPublic", element.lief_edi_password_public),
                Abfragen.ErzeugeParameter("@LiefEdiFormat", element.lief_edi_format),
                Abfragen.ErzeugeParameter("@LiefEdiPfadOrder", element.lief_edi_pfad_order),
                Abfragen.ErzeugeParameter("@LiefEdiPfadKataloge", element.lief_edi_pfad_kataloge),
                Abfragen.ErzeugeParameter("@LiefEdiPfadBilder", element.lief_edi_pfad_bilder),
                Abfragen.ErzeugeParameter("@LiefValuta", element.lief_valuta),
                Abfragen.ErzeugeParameter("@LiefFarbeUebernehmen", element.lief_farbe_uebernehmen),
                Abfragen.ErzeugeParameter("@LiefEdiKeineZuordnung", element.lief_edi_keine_zuordnung),
                Abfragen.ErzeugeParameter("@LiefEDEMAbse", element.lief_edem_abse),
                Abfragen.ErzeugeParameter("@LiefEDEMEmpf", element.lief_edem_empf),
                Abfragen.ErzeugeParameter("@LiefGh", element.lief_gh),
                Abfragen.ErzeugeParameter("@LiefTrademark", element.lief_trademark),
                Abfragen.ErzeugeParameter("@LiefRechkontrolAktiv", element.lief_rechkontrol_aktiv ?? false),
                Abfragen.ErzeugeParameter("@LiefMitVertrauenslimit", element.lief_mit_vertrauenslimit),
                Abfragen.ErzeugeParameter("@LiefVertrauenslimit", element.lief_vertrauenslimit),
                Abfragen.ErzeugeParameter("@LiefAnsartRetoure", element.lief_ansart_retoure),
                Abfragen.ErzeugeParameter("@LiefRetourenKonditionen", element.lief_retouren_konditionen),
                Abfragen.ErzeugeParameter("@LiefRetourenFilialweise", element.lief_retouren_filialweise),
                Abfragen.ErzeugeParameter("@LiefRetourenMwst", element.lief_retouren_mwst),
                Abfragen.ErzeugeParameter("@LiefBevorzugt", element.lief_key_lief_bevorzugt),
                Abfragen.ErzeugeParameter("@LiefMbw", element.lief_mbw),
                Abfragen.ErzeugeParameter("@LiefEkAbwicklung", element.lief_ek_abwicklung),
                Abfragen.ErzeugeParameter("@LiefEdiAbrufart", element.lief_edi_abrufart),
                Abfragen.ErzeugeParameter("@LiefKeyMktoVersand", element.lief_key_mkto_versand),
                Abfragen.ErzeugeParameter("@LiefKeyMktoAbruf", element.lief_key_mkto_abruf)

            };

            return parameter;
        }


        /// <summary>
        /// Leaves lief_editdat and lief_editor unchanged when _AbbildungIstNichtgeaendert reports
        /// no change, so saving an untouched object keeps its old edit stamp.
        /// </summary>
        protected override void _SetzeEditdat(ServerParameter serverParameter, Lief element)
        {
            if (_AbbildungIstNichtgeaendert(element))
            {
                return;
            }

            // The editor value comes from the ServerParameter argument; a null ServerParameter
            // gives editor 0 through the null-conditional access and ??, and the result is cast to
            // short.
            element.lief_editdat = AktuellesDatum();
            element.lief_editor = (short) (serverParameter?.Editor ?? 0);
        }


        /// <summary>
        /// Builds one SQL literal list: each entry has its single quotes doubled and is wrapped in
        /// quotes, a null entry becomes '', and for a list without elements per HatElemente the
        /// method returns null instead of a string.
        /// </summary>
        private string _FuegeListeIlnZusammen(IList<string> listeIln)
        {
            if (!listeIln.HatElemente())
            {
                return null;
            }

            // For "x" and null the result is 'x', '' and for "O'K" it is 'O''K'.
            return string.Format("'{0}'", string.Join("', '", listeIln.Select(iln => (iln ?? string.Empty).Replace("'", "''"))));
        }

        /// <summary>
        /// Calls _Initialisiere before reading the e-mail statement fields and stores the
        /// ServerParameter.
        /// </summary>
        public ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(ServerParameter serverParameter, IList<string> listeKeyLiefs, bool istRetoure)
        {
            _AktuelleServerParameter = serverParameter;
            _Initialisiere();

            // The keys are quoted like GLN values, so ["12", "15"] becomes '12', '15' for the IN
            // condition on lief_key_lief.
            var filterkriterien = _FuegeListeIlnZusammen(listeKeyLiefs);
            // Only one criterion sits in the list, so the ODER type joins nothing else here.
            var filterkriterium = new List<Filterkriterium>() { new Filterkriterium() { Filtertyp = Filtertyp.ODER, Operator = Operator.SelectIn, Tabellenfeld = "lief_key_lief", Wert = filterkriterien } };

            // true selects the return address from lief_ansart_retoure (defaulting to 1), false
            // always selects address type 1.
            var sqlStatement = istRetoure ?  _SqlSelectAlleLiefsMitEmailadresseRuecksendeanschrift : _SqlSelectAlleLiefsMitEmailadresseHausanschrift;

            return this._HoleAlleFuerFilter(serverParameter, filterkriterium, sqlStatement);
        }



        /// <summary>
        /// Only lief_mandant is checked; a value of 0 or less throws an ArgumentException without a
        /// message, and lief_key_lief is not checked here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Lief element)
        {
            if (element.lief_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads every lief column by name into a new Lief, with nullable target types wherever the
        /// code accepts a NULL column; some names are written in mixed case, such as
        /// lief_Anlagedatum, lief_Valuta and the lief_Panel_offen_Datum columns, and are looked up
        /// with that spelling.
        /// </summary>
        public override Lief ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var ergebnis = new Lief();
            ergebnis.lief_mandant = _ErmittleWert<byte>(datensatz, "lief_mandant");

            ergebnis.lief_key_lief = _ErmittleWert<int>(datensatz, "lief_key_lief");

            ergebnis.lief_land = _ErmittleWert<string>(datensatz, "lief_land");

            ergebnis.lief_spr = _ErmittleWert<string>(datensatz, "lief_spr");

            ergebnis.lief_verein = _ErmittleWert<string>(datensatz, "lief_verein");

            ergebnis.lief_lief = _ErmittleWert<Decimal>(datensatz, "lief_lief");

            ergebnis.lief_kurz = _ErmittleWert<string>(datensatz, "lief_kurz");

            ergebnis.lief_konz = _ErmittleWert<Decimal?>(datensatz, "lief_konz");

            ergebnis.lief_memo = _ErmittleWert<string>(datensatz, "lief_memo");

            ergebnis.lief_mime = _ErmittleWert<Decimal?>(datensatz, "lief_mime");

            ergebnis.lief_miwe = _ErmittleWert<Decimal?>(datensatz, "lief_miwe");

            ergebnis.lief_vpe1 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe1");

            ergebnis.lief_vpe2 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe2");

            ergebnis.lief_vpe3 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe3");

            ergebnis.lief_vpe4 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe4");

            ergebnis.lief_vpe5 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe5");

            ergebnis.lief_vpe6 = _ErmittleWert<Decimal?>(datensatz, "lief_vpe6");

            ergebnis.lief_kunr = _ErmittleWert<string>(datensatz, "lief_kunr");

            ergebnis.lief_ust_ident = _ErmittleWert<string>(datensatz, "lief_ust_ident");

            ergebnis.lief_aufs = _ErmittleWert<Decimal?>(datensatz, "lief_aufs");

            ergebnis.lief_retz = _ErmittleWert<Boolean?>(datensatz, "lief_retz");

            ergebnis.lief_waer = _ErmittleWert<string>(datensatz, "lief_waer");

            ergebnis.lief_risiko = _ErmittleWert<string>(datensatz, "lief_risiko");

            ergebnis.lief_lbed = _ErmittleWert<string>(datensatz, "lief_lbed");

            ergebnis.lief_zbed = _ErmittleWert<string>(datensatz, "lief_zbed");

            ergebnis.lief_passwort = _ErmittleWert<string>(datensatz, "lief_passwort");

            ergebnis.lief_liefver_nr = _ErmittleWert<Decimal?>(datensatz, "lief_liefver_nr");

            ergebnis.lief_liefzis_nr = _ErmittleWert<string>(datensatz, "lief_liefzis_nr");

            ergebnis.lief_editor = _ErmittleWert<Int16>(datensatz, "lief_editor");

            ergebnis.lief_editdat = _ErmittleWert<DateTime>(datensatz, "lief_editdat");

            ergebnis.lief_ilnummer = _ErmittleWert<string>(datensatz, "lief_ilnummer");

            ergebnis.lief_direktliefer = _ErmittleWert<Boolean?>(datensatz, "lief_direktliefer");

            ergebnis.lief_anlagedatum = _ErmittleWert<DateTime>(datensatz, "lief_Anlagedatum");

            ergebnis.lief_deleditor = _ErmittleWert<Int16?>(datensatz, "lief_deleditor");

            ergebnis.lief_deldat = _ErmittleWert<DateTime?>(datensatz, "lief_deldat");

            ergebnis.lief_praemie = _ErmittleWert<string>(datensatz, "lief_praemie");

            ergebnis.lief_praedat = _ErmittleWert<DateTime?>(datensatz, "lief_praedat");

            ergebnis.lief_panel_offen_datum_ab = _ErmittleWert<DateTime?>(datensatz, "lief_Panel_offen_Datum_ab");

            ergebnis.lief_panel_offen_datum_bis = _ErmittleWert<DateTime?>(datensatz, "lief_Panel_offen_Datum_bis");

            ergebnis.lief_edi_artikelanlage = _ErmittleWert<Boolean?>(datensatz, "lief_EDI_Artikelanlage");

            ergebnis.lief_edi_bemerkungsfeld = _ErmittleWert<byte>(datensatz, "lief_edi_bemerkungsfeld");

            ergebnis.lief_edi_teilnahme = _ErmittleWert<Boolean?>(datensatz, "lief_edi_teilnahme");

            ergebnis.lief_edi_modbest_tausch = _ErmittleWert<Boolean?>(datensatz, "lief_edi_modbest_tausch");

            ergebnis.lief_edi_transferart = _ErmittleWert<byte>(datensatz, "lief_edi_transferart");

            ergebnis.lief_edi_server1 = _ErmittleWert<string>(datensatz, "lief_edi_server1");

            ergebnis.lief_edi_server2 = _ErmittleWert<string>(datensatz, "lief_edi_server2");

            ergebnis.lief_edi_login = _ErmittleWert<string>(datensatz, "lief_edi_login");

            ergebnis.lief_edi_password_private = _ErmittleWert<string>(datensatz, "lief_edi_password_private");

            ergebnis.lief_edi_password_public = _ErmittleWert<string>(datensatz, "lief_edi_password_public");

            ergebnis.lief_edi_format = _ErmittleWert<string>(datensatz, "lief_edi_format");

            ergebnis.lief_edi_pfad_order = _ErmittleWert<string>(datensatz, "lief_edi_pfad_order");

            ergebnis.lief_edi_pfad_kataloge = _ErmittleWert<string>(datensatz, "lief_edi_pfad_kataloge");

            ergebnis.lief_edi_pfad_bilder = _ErmittleWert<string>(datensatz, "lief_edi_pfad_bilder");

            ergebnis.lief_valuta = _ErmittleWert<int>(datensatz, "lief_Valuta");

            ergebnis.lief_farbe_uebernehmen = _ErmittleWert<byte>(datensatz, "lief_farbe_uebernehmen");

            ergebnis.lief_edi_keine_zuordnung = _ErmittleWert<string>(datensatz, "lief_edi_keine_zuordnung");

            ergebnis.lief_edem_abse = _ErmittleWert<Decimal?>(datensatz, "lief_EDEM_Abse");

            ergebnis.lief_edem_empf = _ErmittleWert<Decimal?>(datensatz, "lief_EDEM_Empf");

            ergebnis.lief_gh = _ErmittleWert<Boolean?>(datensatz, "lief_gh");

            ergebnis.lief_trademark = _ErmittleWert<string>(datensatz, "lief_trademark");

            ergebnis.lief_rechkontrol_aktiv = _ErmittleWert<Boolean?>(datensatz, "lief_rechkontrol_aktiv");

            ergebnis.lief_mit_vertrauenslimit = _ErmittleWert<Boolean>(datensatz, "lief_mit_vertrauenslimit");

            ergebnis.lief_vertrauenslimit = _ErmittleWert<Decimal?>(datensatz, "lief_vertrauenslimit");

            ergebnis.lief_ansart_retoure = _ErmittleWert<Int16?>(datensatz, "lief_ansart_retoure");

            ergebnis.lief_retouren_konditionen = _ErmittleWert<string>(datensatz, "lief_retouren_konditionen");

            ergebnis.lief_retouren_filialweise = _ErmittleWert<Boolean>(datensatz, "lief_retouren_filialweise");

            ergebnis.lief_retouren_mwst = _ErmittleWert<Int16>(datensatz, "lief_retouren_mwst");

            ergebnis.lief_key_lief_bevorzugt = _ErmittleWert<int?>(datensatz, "lief_key_lief_bevorzugt");

            ergebnis.lief_mbw = _ErmittleWert<decimal?>(datensatz, "lief_mbw");

            ergebnis.lief_ek_abwicklung = _ErmittleWert<string>(datensatz, "lief_ek_abwicklung");

            ergebnis.lief_edi_abrufart = _ErmittleWert<bool>(datensatz, "lief_edi_abrufart");

            ergebnis.lief_key_mkto_versand = _ErmittleWert<int?>(datensatz, "lief_key_mkto_versand");

            ergebnis.lief_key_mkto_abruf = _ErmittleWert<int?>(datensatz, "lief_key_mkto_abruf");

            // The status is assigned after all fields, so the returned object carries
            // ElementStatus.Geaendert when _AktualisiereDatenobjektAus later adds the joined
            // columns.
            ergebnis.Status = ElementStatus.Geaendert;

            return ergebnis;
        }




        /// <summary>
        /// Binds the key pair used by _SqlDelete, which removes the row outright, unlike the soft
        /// delete in SetzeLoeschKennzeichenBei.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Lief element)
        {
            IDataParameter[] parameter =
            {
                Abfragen.ErzeugeParameter("@LiefMandant", element.lief_mandant),
                Abfragen.ErzeugeParameter("@LiefKeyLief", element.lief_key_lief)
            };

            return parameter;
        }

        /// <summary>
        /// Each call creates a fresh LiefPruefung and replaces AktuelleFehlermeldungen with its
        /// result for this element, dropping messages from earlier checks.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Lief element)
        {
            AktuelleFehlermeldungen = new LiefPruefung().Pruefe(element);
        }
    }
}
