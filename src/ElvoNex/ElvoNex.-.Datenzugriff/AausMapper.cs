/*
 * Maps rows of the dbo.aaus table to Aaus objects and back, on top of the generic DatenMapper
 * base, which runs the statements and parameter arrays supplied by the overrides in this class.
 * Besides the full insert, update, select and delete, the class offers targeted UPDATEs of a
 * single column: storage place, NOS flag and image name. These run either once through
 * _FuehreSqlStatementAus or batched through _ListenVerarbeitung. Each targeted update filters on
 * the mandant from ServerParameter and stamps aaus_editor from it and aaus_editdat with the
 * database's GETDATE(). Error handling differs by method: the storage-place methods log and
 * rethrow, the single NOS and image-name updates return the exception text in a FehlerObjekt, and
 * the list methods collect messages in AktuelleFehlermeldungen.
 */
using ElvoNex;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElvoNex.Strukturen;

namespace ElvoNex.Datenzugriff
{
    //-----------------------------------------------------------------------
    public class AausMapper
        : DatenMapper<Aaus>, IAausMapper
    {
        #region private Felder (Zusätzliche SQL Statements)
        /// <summary>
        /// Extra statements are filled by _DefiniereZusaetzlicheSqlStatements and stay null until
        /// that override has run. Each one is used together with the matching parameter-list
        /// builder below, whose parameter names must match its placeholders.
        /// </summary>
        private string _SqlUpdateNosAktiv;
        private string _SqlUpdateBildname;
        private string _SqlUpdateLagerplatz;
        private string _SqlUpdateLagerplatzFuerAlleArtikelLoeschen;
        private string _SqlUpdateBildnameAnhandIdentNr;
        #endregion private Felder

        #region IAausMapper Members

        //-----------------------------------------------------------------------
        /// <summary>
        /// Löscht bei allen Artikeln mit dem übergebenen Lagerplatz den Lagerplatz 
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="lagerplatz"></param> 
        /// <returns></returns>
        public FehlerObjekt LoescheLagerplatzFuerAlleArtikel(ServerParameter serverParameter, string lagerplatz)
        {
            // Returned empty when the update succeeds; a failure never reaches this object because
            // the catch rethrows.
            var fehler = new FehlerObjekt();

            try
            {
                // Clears the column on every row of the mandant whose storage place equals the
                // given text, not only on one article, so a value such as "A-01" empties it
                // everywhere it occurs.
                var parameterListe = _ErstelleParameterListeFuerLoescheLagerplatzFuerAlleArtikel(serverParameter, lagerplatz);

                _FuehreSqlStatementAus(serverParameter, parameterListe, _SqlUpdateLagerplatzFuerAlleArtikelLoeschen);
            }
            catch (Exception ex)
            {
                // Logs with the caller's user id and the fixed tag "IPOS", then rethrows with the
                // original stack trace, so callers get the exception rather than a filled
                // FehlerObjekt.
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                throw;
            }

            return fehler;
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// Löscht für einen einzelnen Artikel den Lagerplatz 
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="keyAgru"></param>
        /// <param name="keyAaus"></param>
        /// <returns></returns>
        public FehlerObjekt LoescheLagerplatzFuerArtikel(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // Reuses the single-row update with null as the new storage place, so clearing works
            // only as far as Abfragen.ErzeugeParameter turns a null value into a value the
            // database accepts.
            return AktualisiereLagerplatz(serverParameter, keyAgru, keyAaus, null);
        }

        //-----------------------------------------------------------------------
        public FehlerObjekt AktualisiereLagerplatz(ServerParameter serverParameter, int keyAgru, byte keyAaus, string lagerplatz)
        {
            // Same pattern as LoescheLagerplatzFuerAlleArtikel: an empty FehlerObjekt on success,
            // log and rethrow on failure.
            var fehler = new FehlerObjekt();

            try
            {
                // The row is addressed by mandant plus the two key parts keyAgru and keyAaus,
                // matching the WHERE clause of _SqlUpdateLagerplatz.
                var parameterListe = _ErstelleParameterListeFuerUpdateLagerplatzFuerArtikel(serverParameter, keyAgru, keyAaus, lagerplatz);

                _FuehreSqlStatementAus(serverParameter, parameterListe, _SqlUpdateLagerplatz);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                throw;
            }

            return fehler;
        }

        //-----------------------------------------------------------------------
        public FehlerObjekt SetzeNosAktivFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            // Shortcut that always passes true; to switch the flag off, callers use
            // SetzeNosAktivStatusFuer with false.
            return SetzeNosAktivStatusFuer(serverParameter, keyAgru, keyAaus, true);
        }

        //-----------------------------------------------------------------------
        public FehlerObjekt SetzeNosAktivStatusFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus, bool status)
        {
            var fehler = new FehlerObjekt();

            try
            {
                var parameterListe = _ErstelleParameterListeFuerNosAktivUpdate(serverParameter, keyAgru, keyAaus, status);

                _FuehreSqlStatementAus(serverParameter, parameterListe, _SqlUpdateNosAktiv);
            }
            catch (Exception ex)
            {
                // Unlike the storage-place methods, nothing is logged or rethrown here: the full
                // exception text goes into the returned FehlerObjekt, with null as the second
                // argument, so callers must inspect the result to notice a failure.
                fehler.Add(ex.ToString(), null);
            }

            return fehler;
        }

        //-----------------------------------------------------------------------
        public FehlerObjekt AktualisiereBildnamen(ServerParameter serverParameter, int keyAgru, byte keyAaus, string bildname)
        {
            var fehler = new FehlerObjekt();

            try
            {
                var parameterListe = _ErstelleParameterListeFuerUpdateBildname(serverParameter, keyAgru, keyAaus, bildname);

                _FuehreSqlStatementAus(serverParameter, parameterListe, _SqlUpdateBildname);
            }
            catch (Exception ex)
            {
                // Same handling as SetzeNosAktivStatusFuer: the exception text is returned in the
                // FehlerObjekt instead of being thrown.
                fehler.Add(ex.ToString(), null);
            }

            return fehler;
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// Ändert bei der Liste von Ausführungen den Bildnamen, der hinterlegt ist
        /// 
        /// Arbeitsweise: 
        /// 
        ///   1.) Prüfe die übergebenen Parameter auf benötigten Umfang und Korrektheit
        ///   2.) Initialisiere alle Felder, die benötigt werden
        ///   3.) Sammle alle zu aktualisierenden Elemente in einer Liste
        ///   4.) Speichere alle Elemente mithilfe des ListenVerarbeiters
        ///   5.) Setze den Status aller Elemente auf unverändert
        /// 
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="ausfuehrungen"></param>
        /// <returns></returns>
        public FehlerObjekt AktualisiereBildnamen(ServerParameter serverParameter, IList<Aaus> ausfuehrungen)
        {
            // Setup has to happen before the batch work, because _SpeichereNeueBildnamen reads the
            // _ServerParameter field and the shared _ListenVerarbeitung rather than only its
            // arguments.
            _PruefeServerParameter(serverParameter);

            _Initialisiere();

            // ToList copies the references into a new list, so saving works on a snapshot of the
            // caller's list; a null argument makes ToList throw ArgumentNullException.
            var liste = ausfuehrungen.ToList();

            _SpeichereNeueBildnamen(serverParameter, liste);

            // Called on the caller's original list whether or not errors were collected above.
            _SetzeStatusAufUnveraendert(ausfuehrungen);

            // Returns the accumulated messages of this mapper instead of a fresh FehlerObjekt, as
            // the single-row overload returns.
            return AktuelleFehlermeldungen;
        }
        #endregion IAausMapper Members

        //-------------------------------------------------------------------
        private void _SpeichereNeueBildnamen(ServerParameter serverParameter, IList<Aaus> liste)
        {
            // Prepares the batch processor with the limits from Abfragen and the single-row
            // image-name UPDATE; every parameter set passed to Verarbeite below is run against
            // that statement.
            _ListenVerarbeitung.Initialisiere
                   (_ServerParameter, Abfragen.MaxInsertStat, Abfragen.MaxParameter, Abfragen.MaxVersuche, _SqlUpdateBildname);

            foreach (Aaus element in liste)
            {
                // Preparation and validation happen per element before anything is queued, so an
                // element that fails never contributes a parameter set.
                _BereiteElementVor(serverParameter, element);

                // AktuelleFehlermeldungen may be null, hence the null test. Returning here ends
                // the whole list at the first failing element and also skips the flush at the end,
                // so parameter sets queued earlier in this loop are not pushed by this method.
                if ((AktuelleFehlermeldungen != null) && (AktuelleFehlermeldungen.HatFehler()))
                {
                    return;
                }

                // Validation errors for this element stop the run in the same way as preparation
                // errors.
                _FuehrePruefungenDurch(element);

                if ((AktuelleFehlermeldungen != null) && (AktuelleFehlermeldungen.HatFehler()))
                {
                    return;
                }

                // Datenleser (Parameter) ermitteln.
                // ---------------------------------
                IDataParameter[] compiledParameter = _ErstelleParameterListeFuerUpdateBildname(serverParameter, element.aaus_key_agru, element.aaus_key_aaus,element.aaus_bild_name);

                // Queues or runs the parameter set; the processor keeps its own error list, which
                // is checked right after.
                _ListenVerarbeitung.Verarbeite(compiledParameter);

                // A processor error is copied into this mapper's messages before returning, since
                // the caller only sees AktuelleFehlermeldungen.
                if (_ListenVerarbeitung.AktuelleFehlermeldungen.HatFehler())
                {
                    _ErweitereAktuelleFehlermeldungenUm(_ListenVerarbeitung.AktuelleFehlermeldungen);
                    return;
                }
            }

            // Pushes whatever is still queued; without this call, sets below the batch limit would
            // not be written.
            _ListenVerarbeitung.FuehreAusstehendeAenderungenDurch();

            // Merges the processor's final messages, which may still be empty, into the mapper's
            // list.
            _ErweitereAktuelleFehlermeldungenUm(_ListenVerarbeitung.AktuelleFehlermeldungen);
        }

        //-------------------------------------------------------------------
        public override void Speichere(ServerParameter serverParameter, Aaus element)
        {
            // A null NOS flag is stored as false before the base save; for example, an Aaus read
            // from a row whose aaus_NOS_Aktiv is NULL is written back with false.
            if (!element.aaus_nos_aktiv.HasValue)
            {
                element.aaus_nos_aktiv = false;
            }

            base.Speichere(serverParameter, element);
        }

        //-----------------------------------------------------------------------
        /// <summary>
        /// Setzt bei Ausführung 1 der Artikel mit den übergebenen Identnummern
        /// den Bildnamen auf "Identnummer" + "01.JPG"
        /// </summary>
        /// <param name="serverParameter"></param>
        /// <param name="identnummern"></param>
        /// <returns></returns>
        public FehlerObjekt AktualisiereBilderFuer(ServerParameter serverParameter, List<int> identnummern)
        {
            // Same setup order as the list overload of AktualisiereBildnamen: check the server
            // parameters, then initialise the mapper state.
            _PruefeServerParameter(serverParameter);
            _Initialisiere();

            // Uses the UPDATE that finds the article group through agru_matchcode, so callers pass
            // ident numbers instead of keyAgru values.
            _ListenVerarbeitung.Initialisiere(
                  _ServerParameter, Abfragen.MaxUpdateStat, Abfragen.MaxParameter, Abfragen.MaxVersuche, _SqlUpdateBildnameAnhandIdentNr);

            // No per-element error check: every ident number is processed, and errors are only
            // merged after the final flush. An empty list leads straight to the flush; a null list
            // throws on enumeration.
            foreach (int identNr in identnummern)
            {
                // Always targets Ausführung 1 and builds the name from the number plus "01.JPG",
                // for example 4711 gives "471101.JPG".
                _ListenVerarbeitung.Verarbeite(_ErstelleParameterListeFuerUpdateBildnameMitIdentNr(serverParameter, identNr,1,identNr.ToString()+"01.JPG"));
            }

            // Writes the parameter sets still queued below the batch limit.
            _ListenVerarbeitung.FuehreAusstehendeAenderungenDurch();
            _ErweitereAktuelleFehlermeldungenUm(_ListenVerarbeitung.AktuelleFehlermeldungen);
            
            // Returns this mapper's accumulated messages, which now include the processor's
            // errors.
            return AktuelleFehlermeldungen;
        }

        #region Parameter Listen
        //-----------------------------------------------------------------------
        private IDataParameter[] _ErstelleParameterListeFuerLoescheLagerplatzFuerAlleArtikel
                                       (ServerParameter serverParameter, string lagerplatz)
        {
            // Names must match the placeholders in _SqlUpdateLagerplatzFuerAlleArtikelLoeschen; no
            // key parameters are needed because that statement filters by storage place instead of
            // key.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant",     serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@Lagerplatz", lagerplatz),

                Abfragen.ErzeugeParameter("@AausEditor", serverParameter.Editor)
            };
        }

        //-----------------------------------------------------------------------
        private IDataParameter[] _ErstelleParameterListeFuerUpdateLagerplatzFuerArtikel
                                       (ServerParameter serverParameter, int keyAgru, byte keyAaus, string lagerplatz)
        {
            // Serves both setting and clearing a single storage place; the parameter names match
            // _SqlUpdateLagerplatz.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant",     serverParameter.Mandant),

                Abfragen.ErzeugeParameter("@KeyAgru",     keyAgru),
                Abfragen.ErzeugeParameter("@KeyAaus",     keyAaus),

                Abfragen.ErzeugeParameter("@Lagerplatz", lagerplatz),

                Abfragen.ErzeugeParameter("@AausEditor", serverParameter.Editor)
            };
        }

        //-------------------------------------------------------------------
        private IDataParameter[] _ErstelleParameterListeFuerNosAktivUpdate
                                       (ServerParameter serverParameter, int keyAgru, byte keyAaus, bool status)
        {
            // The bool status is bound to @NOSAktiv of _SqlUpdateNosAktiv; the editor comes from
            // the server parameters, not from the element.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant",     serverParameter.Mandant),

                Abfragen.ErzeugeParameter("@KeyAgru",     keyAgru),
                Abfragen.ErzeugeParameter("@KeyAaus",     keyAaus),

                Abfragen.ErzeugeParameter("@NOSAktiv",    status),

                Abfragen.ErzeugeParameter("@AausEditor",  serverParameter.Editor)
            };
        }

        //-------------------------------------------------------------------
        private IDataParameter[] _ErstelleParameterListeFuerUpdateBildname
                                       (ServerParameter serverParameter, int keyAgru, byte keyAaus, string bildname)
        {
            // Used both by the single-row AktualisiereBildnamen and, per element, by the batch in
            // _SpeichereNeueBildnamen, since both run _SqlUpdateBildname.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant",     serverParameter.Mandant),

                Abfragen.ErzeugeParameter("@KeyAgru",     keyAgru),
                Abfragen.ErzeugeParameter("@KeyAaus",     keyAaus),

                Abfragen.ErzeugeParameter("@BildName",  bildname),

                Abfragen.ErzeugeParameter("@AausEditor",  serverParameter.Editor)
            };
        }

        //-------------------------------------------------------------------
        private IDataParameter[] _ErstelleParameterListeFuerUpdateBildnameMitIdentNr
                                       (ServerParameter serverParameter, int identNr,  byte keyAaus, string bildname)
        {
            // Binds @IdentNr instead of @KeyAgru; the statement resolves the group key itself
            // through a subquery on agru.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@Mandant",     serverParameter.Mandant),
                Abfragen.ErzeugeParameter("@IdentNr",     identNr),
                Abfragen.ErzeugeParameter("@KeyAaus",     keyAaus),
                Abfragen.ErzeugeParameter("@BildName",    bildname),

                Abfragen.ErzeugeParameter("@AausEditor",  serverParameter.Editor)
            };
        }

        #endregion Parameter Listen

        //-------------------------------------------------------------------
        //-------------------------------------------------------------------
        //-------------------------------------------------------------------

        #region Abstrakte / Virtuelle Methodenimplementierung

        //-------------------------------------------------------------------
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Sets the column to the SQL literal NULL on every matching row of the mandant; rows
            // with a different storage place are left untouched.
            _SqlUpdateLagerplatzFuerAlleArtikelLoeschen = "UPDATE dbo.aaus "
                                         + "SET aaus_lagerplatz = NULL, "
                                         + "aaus_editor = @AausEditor, "
                                         + "aaus_editdat = GETDATE() "
                                       + "WHERE aaus_mandant  = @Mandant "
                                         + "AND aaus_lagerplatz = @Lagerplatz";


            // Each targeted update touches one column plus the editor stamp, and filters by the
            // full key of mandant, key_aaus and key_agru, so it changes at most the one row with
            // that key.
            _SqlUpdateLagerplatz = "UPDATE dbo.aaus "
                                         + "SET aaus_lagerplatz = @Lagerplatz, "
                                         + "aaus_editor = @AausEditor, "
                                         + "aaus_editdat = GETDATE() "
                                       + "WHERE aaus_mandant  = @Mandant "
                                         + "AND aaus_key_aaus = @KeyAaus "
                                         + "AND aaus_key_agru = @KeyAgru";


            // Text shared by the single-row image-name update and the batched list update.
            _SqlUpdateBildname = "UPDATE dbo.aaus "
                                         + "SET aaus_bild_name = @BildName, "
                                         + "aaus_editor = @AausEditor, "
                                         + "aaus_editdat = GETDATE() "
                                       + "WHERE aaus_mandant  = @Mandant "
                                         + "AND aaus_key_aaus = @KeyAaus "
                                         + "AND aaus_key_agru = @KeyAgru";

            // The column is spelled aaus_NOS_Aktiv here; the parameter is @NOSAktiv, not the
            // @AausNOSAktiv used by the full update.
            _SqlUpdateNosAktiv = "UPDATE dbo.aaus "
                               + "SET aaus_NOS_Aktiv = @NOSAktiv, "
                               + "aaus_editor = @AausEditor, "
                               + "aaus_editdat = GETDATE() "
                               + "WHERE aaus_mandant  = @Mandant "
                                 + "AND aaus_key_aaus = @KeyAaus "
                                 + "AND aaus_key_agru = @KeyAgru";

            // Selects only the mandant column for every row of the mandant.
            _SqlSelectKurzliste = "SELECT aaus_mandant FROM dbo.aaus "
                                     + "WHERE aaus_mandant = @Mandant";

            // The group key comes from a scalar subquery; if no agru row has the matchcode, the
            // comparison with NULL matches no row, and if several rows match, SQL Server rejects
            // the statement.
            _SqlUpdateBildnameAnhandIdentNr = @"
UPDATE dbo.aaus 
   SET aaus_bild_name = @BildName, 
       aaus_editor = @AausEditor, 
       aaus_editdat = GETDATE() 
 WHERE aaus_mandant  = @Mandant 
   AND aaus_key_agru = (SELECT agru_key_agru FROM agru WHERE agru_matchcode = @IdentNr)
   AND aaus_key_aaus = @KeyAaus";

            // Unlike the targeted updates, the full update writes aaus_editdat from the element's
            // own value, not GETDATE(). It does not set aaus_war_eing_dat, although the insert
            // writes that column. The key columns appear only in the WHERE clause.
            _SqlUpdate = @" 
UPDATE dbo.aaus
   SET aaus_farbe = @AausFarbe
      ,aaus_farbbez = @AausFarbbez
      ,aaus_zis_farbe = @AausZisFarbe
      ,aaus_zis_farbbez = @AausZisFarbbez
      ,aaus_matr = @AausMatr
      ,aaus_matrbez = @AausMatrbez
      ,aaus_form = @AausForm
      ,aaus_formbez = @AausFormbez
      ,aaus_weite = @AausWeite
      ,aaus_absa = @AausAbsa
      ,aaus_absabez = @AausAbsabez
      ,aaus_sohle = @AausSohle
      ,aaus_sohlebez = @AausSohlebez
      ,aaus_futter = @AausFutter
      ,aaus_futtbez = @AausFuttbez
      ,aaus_schaftbez = @AausSchaftbez
      ,aaus_lianr = @AausLianr
      ,aaus_bild_name = @AausBildName
      ,aaus_anrverein = @AausAnrverein
      ,aaus_katalognr = @AausKatalognr
      ,aaus_lagernum = @AausLagernum
      ,aaus_lagerplatz = @AausLagerplatz
      ,aaus_mime = @AausMime
      ,aaus_sprengung = @AausSprengung
      ,aaus_zis_fabr_art = @AausZisFabrArt
      ,aaus_min_index = @AausMinIndex
      ,aaus_max_index = @AausMaxIndex
      ,aaus_editor = @AausEditor
      ,aaus_editdat = @AausEditdat
      ,aaus_abschlag = @AausAbschlag
      ,aaus_lief_ausf = @AausLiefAusf
      ,aaus_vere_ausf = @AausVereAusf
      ,aaus_herst_anr = @AausHerstAnr
      ,aaus_herst_ausf = @AausHerstAusf
      ,aaus_aktion = @AausAktion
      ,aaus_Imp_Art = @AausImpArt
      ,aaus_GTIN = @AausGTIN
      ,aaus_OrderNr = @AausOrderNr
      ,aaus_NOS_Aktiv = @AausNOSAktiv
      ,aaus_post_it = @AausPostIt
      ,aaus_NOS_Mindestmenge = @AausNOSMindestmenge
      ,aaus_Anlagedatum = @AausAnlagedatum
      ,aaus_eigenschaft1 = @AausEigenschaft1
      ,aaus_eigenschaft2 = @AausEigenschaft2
      ,aaus_OnlineArtikel = @AausOnlineArtikel
      ,aaus_lief_farb_nr = @AausLiefFarbNr
      ,aaus_lief_modell_nr = @AausLiefModellNr
      ,aaus_lief_Marke = @AausLiefMarke
      ,aaus_lieferbar_von = @AausLieferbarVon
      ,aaus_lieferbar_bis = @AausLieferbarBis
      ,aaus_lieferbar_gh_von = @AausLieferbarGhVon
      ,aaus_lieferbar_gh_bis = @AausLieferbarGhBis
      ,aaus_bestellbar_von = @AausBestellbarVon
      ,aaus_bestellbar_bis = @AausBestellbarBis
      ,aaus_bestellbar_gh_von = @AausBestellbarGhVon
      ,aaus_bestellbar_gh_bis = @AausBestellbarGhBis
      ,aaus_noos_nl = @AausNoosNl
      ,aaus_originalbild = @AausOriginalbild
 WHERE aaus_mandant = @AausMandant
   AND aaus_key_agru = @AausKeyAgru
   AND aaus_key_aaus = @AausKeyAaus";
        }

        //-------------------------------------------------------------------
        protected override void _PruefeSchluesselFelder(Aaus element)
        {
            // Only the mandant and the key_aaus part are checked; aaus_key_agru is not. Because
            // aaus_mandant is read as a byte, the test fails only at 0, for example mandant 0 with
            // key_aaus 3 throws ArgumentException without a message.
            if ((element.aaus_mandant <= 0) || (element.aaus_key_aaus <= 0))
            {
                throw new ArgumentException();
            }
        }

        //-------------------------------------------------------------------
        public override Aaus ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Reads every column by name, so the select statements must return these columns;
            // SELECT * in _DefiniereGenerierteSqlStatements provides them.
            var element = new Aaus();

            // The generic type must match the column's type in the record; nullable types are used
            // for columns that may hold NULL.
            element.aaus_mandant = _ErmittleWert<byte>(datensatz, "aaus_mandant");
            element.aaus_key_agru = _ErmittleWert<int>(datensatz, "aaus_key_agru");
            element.aaus_key_aaus = _ErmittleWert<byte>(datensatz, "aaus_key_aaus");
            element.aaus_farbe = _ErmittleWert<string>(datensatz, "aaus_farbe");
            element.aaus_farbbez = _ErmittleWert<string>(datensatz, "aaus_farbbez");
            element.aaus_zis_farbe = _ErmittleWert<decimal?>(datensatz, "aaus_zis_farbe");
            element.aaus_zis_farbbez = _ErmittleWert<string>(datensatz, "aaus_zis_farbbez");
            element.aaus_matr = _ErmittleWert<string>(datensatz, "aaus_matr");
            element.aaus_matrbez = _ErmittleWert<string>(datensatz, "aaus_matrbez");
            element.aaus_form = _ErmittleWert<string>(datensatz, "aaus_form");
            element.aaus_formbez = _ErmittleWert<string>(datensatz, "aaus_formbez");
            element.aaus_weite = _ErmittleWert<string>(datensatz, "aaus_weite");
            element.aaus_absa = _ErmittleWert<string>(datensatz, "aaus_absa");
            element.aaus_absabez = _ErmittleWert<string>(datensatz, "aaus_absabez");
            element.aaus_sohle = _ErmittleWert<string>(datensatz, "aaus_sohle");
            element.aaus_sohlebez = _ErmittleWert<string>(datensatz, "aaus_sohlebez");
            element.aaus_futter = _ErmittleWert<string>(datensatz, "aaus_futter");
            element.aaus_futtbez = _ErmittleWert<string>(datensatz, "aaus_futtbez");
            element.aaus_schaftbez = _ErmittleWert<string>(datensatz, "aaus_schaftbez");
            element.aaus_lianr = _ErmittleWert<string>(datensatz, "aaus_lianr");
            element.aaus_bild_name = _ErmittleWert<string>(datensatz, "aaus_bild_name");
            element.aaus_anrverein = _ErmittleWert<string>(datensatz, "aaus_anrverein");
            element.aaus_katalognr = _ErmittleWert<string>(datensatz, "aaus_katalognr");
            element.aaus_lagernum = _ErmittleWert<decimal?>(datensatz, "aaus_lagernum");
            element.aaus_lagerplatz = _ErmittleWert<string>(datensatz, "aaus_lagerplatz");
            element.aaus_mime = _ErmittleWert<decimal?>(datensatz, "aaus_mime");
            element.aaus_sprengung = _ErmittleWert<decimal?>(datensatz, "aaus_sprengung");
            element.aaus_zis_fabr_art = _ErmittleWert<string>(datensatz, "aaus_zis_fabr_art");
            element.aaus_min_index = _ErmittleWert<byte?>(datensatz, "aaus_min_index");
            element.aaus_max_index = _ErmittleWert<byte?>(datensatz, "aaus_max_index");
            element.aaus_editor = _ErmittleWert<short>(datensatz, "aaus_editor");
            element.aaus_editdat = _ErmittleWert<DateTime>(datensatz, "aaus_editdat");
            element.aaus_war_eing_dat = _ErmittleWert<DateTime?>(datensatz, "aaus_war_eing_dat");
            element.aaus_abschlag = _ErmittleWert<decimal?>(datensatz, "aaus_abschlag");
            element.aaus_lief_ausf = _ErmittleWert<string>(datensatz, "aaus_lief_ausf");
            element.aaus_vere_ausf = _ErmittleWert<string>(datensatz, "aaus_vere_ausf");
            element.aaus_herst_anr = _ErmittleWert<string>(datensatz, "aaus_herst_anr");
            element.aaus_herst_ausf = _ErmittleWert<string>(datensatz, "aaus_herst_ausf");
            element.aaus_aktion = _ErmittleWert<int?>(datensatz, "aaus_aktion");
            // Some column names differ in case from the property names (aaus_Imp_Art, aaus_GTIN,
            // aaus_OrderNr), so these strings must stay in step with the insert and update texts.
            element.aaus_imp_art = _ErmittleWert<string>(datensatz, "aaus_Imp_Art");
            element.aaus_gtin = _ErmittleWert<string>(datensatz, "aaus_GTIN");
            element.aaus_ordernr = _ErmittleWert<string>(datensatz, "aaus_OrderNr");
            element.aaus_nos_aktiv = _ErmittleWert<bool?>(datensatz, "aaus_NOS_Aktiv");
            element.aaus_post_it = _ErmittleWert<DateTime?>(datensatz, "aaus_post_it");
            // Mandatory and non-nullable in the object: the NOS minimum quantity, the creation
            // date and aaus_noos_nl below are read as short, DateTime and bool.
            element.aaus_nos_mindestmenge = _ErmittleWert<short>(datensatz, "aaus_NOS_Mindestmenge");
            element.aaus_anlagedatum = _ErmittleWert<DateTime>(datensatz, "aaus_Anlagedatum");
            element.aaus_eigenschaft1 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft1");
            element.aaus_eigenschaft2 = _ErmittleWert<string>(datensatz, "aaus_eigenschaft2");
            element.aaus_onlineartikel = _ErmittleWert<bool?>(datensatz, "aaus_OnlineArtikel");
            element.aaus_lief_farb_nr = _ErmittleWert<string>(datensatz, "aaus_lief_farb_nr");
            element.aaus_lief_modell_nr = _ErmittleWert<string>(datensatz, "aaus_lief_modell_nr");
            element.aaus_lief_marke = _ErmittleWert<string>(datensatz, "aaus_lief_Marke");
            element.aaus_lieferbar_von = _ErmittleWert<DateTime?>(datensatz, "aaus_lieferbar_von");
            element.aaus_lieferbar_bis = _ErmittleWert<DateTime?>(datensatz, "aaus_lieferbar_bis");
            element.aaus_lieferbar_gh_von = _ErmittleWert<DateTime?>(datensatz, "aaus_lieferbar_gh_von");
            element.aaus_lieferbar_gh_bis = _ErmittleWert<DateTime?>(datensatz, "aaus_lieferbar_gh_bis");
            element.aaus_bestellbar_von = _ErmittleWert<DateTime?>(datensatz, "aaus_bestellbar_von");
            element.aaus_bestellbar_bis = _ErmittleWert<DateTime?>(datensatz, "aaus_bestellbar_bis");
            element.aaus_bestellbar_gh_von = _ErmittleWert<DateTime?>(datensatz, "aaus_bestellbar_gh_von");
            element.aaus_bestellbar_gh_bis = _ErmittleWert<DateTime?>(datensatz, "aaus_bestellbar_gh_bis");
            element.aaus_noos_nl = _ErmittleWert<bool>(datensatz, "aaus_noos_nl");
            element.aaus_originalbild = _ErmittleWert<string>(datensatz, "aaus_originalbild");

            // A freshly loaded object is marked unchanged, so it is not taken as modified until a
            // caller changes its status.
            element.Status = ElementStatus.Unveraendert;

            return element;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Select-all filters on @Mandant, while the single-row select, delete and insert use
            // the @Aaus... names built by the two parameter-list overrides below.
            _SqlSelectAlle = "SELECT * FROM dbo.aaus WHERE aaus_mandant = @Mandant";
            // Addresses exactly one row by the three-part key that
            // _ErstelleParameterListeFuerLoeschung supplies.
            _SqlSelectEinen = "SELECT * FROM dbo.aaus WHERE aaus_mandant = @AausMandant   AND aaus_key_agru = @AausKeyAgru   AND aaus_key_aaus = @AausKeyAaus";

            _SqlDelete = "DELETE FROM dbo.aaus WHERE aaus_mandant = @AausMandant   AND aaus_key_agru = @AausKeyAgru   AND aaus_key_aaus = @AausKeyAaus";
            // Lists every column, including aaus_war_eing_dat; its placeholders must match the
            // names produced by _ErstelleParameterListeFuerSpeicherung.
            _SqlInsert = "INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_farbe,   aaus_farbbez, aaus_zis_farbe, aaus_zis_farbbez, aaus_matr,   aaus_matrbez, aaus_form, aaus_formbez, aaus_weite,   aaus_absa, aaus_absabez, aaus_sohle, aaus_sohlebez,   aaus_futter, aaus_futtbez, aaus_schaftbez, aaus_lianr,   aaus_bild_name, aaus_anrverein, aaus_katalognr, aaus_lagernum,   aaus_lagerplatz, aaus_mime, aaus_sprengung, aaus_zis_fabr_art,   aaus_min_index, aaus_max_index, aaus_editor, aaus_editdat,   aaus_war_eing_dat, aaus_abschlag, aaus_lief_ausf, aaus_vere_ausf,   aaus_herst_anr, aaus_herst_ausf, aaus_aktion, aaus_Imp_Art,   aaus_GTIN, aaus_OrderNr, aaus_NOS_Aktiv, aaus_post_it,   aaus_NOS_Mindestmenge, aaus_Anlagedatum, aaus_eigenschaft1, aaus_eigenschaft2,   aaus_OnlineArtikel, aaus_lief_farb_nr, aaus_lief_modell_nr, aaus_lief_Marke,   aaus_lieferbar_von, aaus_lieferbar_bis, aaus_lieferbar_gh_von, aaus_lieferbar_gh_bis,   aaus_bestellbar_von, aaus_bestellbar_bis, aaus_bestellbar_gh_von, aaus_bestellbar_gh_bis,   aaus_noos_nl, aaus_originalbild) VALUES (@AausMandant, @AausKeyAgru, @AausKeyAaus, @AausFarbe,   @AausFarbbez, @AausZisFarbe, @AausZisFarbbez, @AausMatr,   @AausMatrbez, @AausForm, @AausFormbez, @AausWeite,   @AausAbsa, @AausAbsabez, @AausSohle, @AausSohlebez,   @AausFutter, @AausFuttbez, @AausSchaftbez, @AausLianr,   @AausBildName, @AausAnrverein, @AausKatalognr, @AausLagernum,   @AausLagerplatz, @AausMime, @AausSprengung, @AausZisFabrArt,   @AausMinIndex, @AausMaxIndex, @AausEditor, @AausEditdat,   @AausWarEingDat, @AausAbschlag, @AausLiefAusf, @AausVereAusf,   @AausHerstAnr, @AausHerstAusf, @AausAktion, @AausImpArt,   @AausGTIN, @AausOrderNr, @AausNOSAktiv, @AausPostIt,   @AausNOSMindestmenge, @AausAnlagedatum, @AausEigenschaft1, @AausEigenschaft2,   @AausOnlineArtikel, @AausLiefFarbNr, @AausLiefModellNr, @AausLiefMarke,   @AausLieferbarVon, @AausLieferbarBis, @AausLieferbarGhVon, @AausLieferbarGhBis,   @AausBestellbarVon, @AausBestellbarBis, @AausBestellbarGhVon, @AausBestellbarGhBis,   @AausNoosNl, @AausOriginalbild)";

            // Deletes every row of a mandant, not one article.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.aaus WHERE aaus_mandant = @Mandant";
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aaus element)
        {
            // One array covers all placeholders of _SqlInsert and _SqlUpdate; @AausWarEingDat is
            // only consumed by the insert. A new column needs an entry here, in both statements
            // and in ErzeugeDatenObjektAus.
            return new IDataParameter[]
            {Abfragen.ErzeugeParameter("@AausMandant", element.aaus_mandant),
Abfragen.ErzeugeParameter("@AausKeyAgru", element.aaus_key_agru),
Abfragen.ErzeugeParameter("@AausKeyAaus", element.aaus_key_aaus),
Abfragen.ErzeugeParameter("@AausFarbe", element.aaus_farbe),
Abfragen.ErzeugeParameter("@AausFarbbez", element.aaus_farbbez),
Abfragen.ErzeugeParameter("@AausZisFarbe", element.aaus_zis_farbe),
Abfragen.ErzeugeParameter("@AausZisFarbbez", element.aaus_zis_farbbez),
Abfragen.ErzeugeParameter("@AausMatr", element.aaus_matr),
Abfragen.ErzeugeParameter("@AausMatrbez", element.aaus_matrbez),
Abfragen.ErzeugeParameter("@AausForm", element.aaus_form),
Abfragen.ErzeugeParameter("@AausFormbez", element.aaus_formbez),
Abfragen.ErzeugeParameter("@AausWeite", element.aaus_weite),
Abfragen.ErzeugeParameter("@AausAbsa", element.aaus_absa),
Abfragen.ErzeugeParameter("@AausAbsabez", element.aaus_absabez),
Abfragen.ErzeugeParameter("@AausSohle", element.aaus_sohle),
Abfragen.ErzeugeParameter("@AausSohlebez", element.aaus_sohlebez),
Abfragen.ErzeugeParameter("@AausFutter", element.aaus_futter),
Abfragen.ErzeugeParameter("@AausFuttbez", element.aaus_futtbez),
Abfragen.ErzeugeParameter("@AausSchaftbez", element.aaus_schaftbez),
Abfragen.ErzeugeParameter("@AausLianr", element.aaus_lianr),
Abfragen.ErzeugeParameter("@AausBildName", element.aaus_bild_name),
Abfragen.ErzeugeParameter("@AausAnrverein", element.aaus_anrverein),
Abfragen.ErzeugeParameter("@AausKatalognr", element.aaus_katalognr),
Abfragen.ErzeugeParameter("@AausLagernum", element.aaus_lagernum),
Abfragen.ErzeugeParameter("@AausLagerplatz", element.aaus_lagerplatz),
Abfragen.ErzeugeParameter("@AausMime", element.aaus_mime),
Abfragen.ErzeugeParameter("@AausSprengung", element.aaus_sprengung),
Abfragen.ErzeugeParameter("@AausZisFabrArt", element.aaus_zis_fabr_art),
Abfragen.ErzeugeParameter("@AausMinIndex", element.aaus_min_index),
Abfragen.ErzeugeParameter("@AausMaxIndex", element.aaus_max_index),
Abfragen.ErzeugeParameter("@AausEditor", element.aaus_editor),
Abfragen.ErzeugeParameter("@AausEditdat", element.aaus_editdat),
Abfragen.ErzeugeParameter("@AausWarEingDat", element.aaus_war_eing_dat),
Abfragen.ErzeugeParameter("@AausAbschlag", element.aaus_abschlag),
Abfragen.ErzeugeParameter("@AausLiefAusf", element.aaus_lief_ausf),
Abfragen.ErzeugeParameter("@AausVereAusf", element.aaus_vere_ausf),
Abfragen.ErzeugeParameter("@AausHerstAnr", element.aaus_herst_anr),
Abfragen.ErzeugeParameter("@AausHerstAusf", element.aaus_herst_ausf),
Abfragen.ErzeugeParameter("@AausAktion", element.aaus_aktion),
Abfragen.ErzeugeParameter("@AausImpArt", element.aaus_imp_art),
Abfragen.ErzeugeParameter("@AausGTIN", element.aaus_gtin),
Abfragen.ErzeugeParameter("@AausOrderNr", element.aaus_ordernr),
Abfragen.ErzeugeParameter("@AausNOSAktiv", element.aaus_nos_aktiv),
Abfragen.ErzeugeParameter("@AausPostIt", element.aaus_post_it),
Abfragen.ErzeugeParameter("@AausNOSMindestmenge", element.aaus_nos_mindestmenge),
Abfragen.ErzeugeParameter("@AausAnlagedatum", element.aaus_anlagedatum),
Abfragen.ErzeugeParameter("@AausEigenschaft1", element.aaus_eigenschaft1),
Abfragen.ErzeugeParameter("@AausEigenschaft2", element.aaus_eigenschaft2),
Abfragen.ErzeugeParameter("@AausOnlineArtikel", element.aaus_onlineartikel),
Abfragen.ErzeugeParameter("@AausLiefFarbNr", element.aaus_lief_farb_nr),
Abfragen.ErzeugeParameter("@AausLiefModellNr", element.aaus_lief_modell_nr),
Abfragen.ErzeugeParameter("@AausLiefMarke", element.aaus_lief_marke),
Abfragen.ErzeugeParameter("@AausLieferbarVon", element.aaus_lieferbar_von),
Abfragen.ErzeugeParameter("@AausLieferbarBis", element.aaus_lieferbar_bis),
Abfragen.ErzeugeParameter("@AausLieferbarGhVon", element.aaus_lieferbar_gh_von),
Abfragen.ErzeugeParameter("@AausLieferbarGhBis", element.aaus_lieferbar_gh_bis),
Abfragen.ErzeugeParameter("@AausBestellbarVon", element.aaus_bestellbar_von),
Abfragen.ErzeugeParameter("@AausBestellbarBis", element.aaus_bestellbar_bis),
Abfragen.ErzeugeParameter("@AausBestellbarGhVon", element.aaus_bestellbar_gh_von),
Abfragen.ErzeugeParameter("@AausBestellbarGhBis", element.aaus_bestellbar_gh_bis),
Abfragen.ErzeugeParameter("@AausNoosNl", element.aaus_noos_nl),
Abfragen.ErzeugeParameter("@AausOriginalbild", element.aaus_originalbild)};
        }

        /// <summary>
        /// Supplies the three key parts under the same names that _SqlDelete and _SqlSelectEinen
        /// expect.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aaus element)
        {
            return new IDataParameter[]
            {Abfragen.ErzeugeParameter("@AausMandant", element.aaus_mandant),
Abfragen.ErzeugeParameter("@AausKeyAgru", element.aaus_key_agru),
Abfragen.ErzeugeParameter("@AausKeyAaus", element.aaus_key_aaus) };
        }

        #endregion Abstrakte / Virtuelle Methodenimplementierung


        //------------------------------------------------------------------------
        protected override void _SetzeAktuelleFehlermeldungenFuer(Aaus element)
        {
            // Creates a new AausPruefung per call and replaces, rather than extends,
            // AktuelleFehlermeldungen with its result for this one element.
            AktuelleFehlermeldungen = (new AausPruefung()).Pruefe(element);
        }
    }
}
