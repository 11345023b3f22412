/*
 * Reads and writes rows of dbo.aein for a mandant and offers three extra queries on them: visible
 * Kennzahlen attributes, the Merkmalsbearbeitung rows linked to an aeik Bezeichnung, and whether
 * any marketplace attribute rows exist. The select-all and Merkmal queries left-join dbo.opti to
 * supply aein_attributOpti, which ErzeugeDatenObjektAus reads along with the table's own columns.
 * Saving goes through _SqlInsert, deletion binds no parameters, and bulk deletion removes every
 * aein row of the mandant. Validation yields a new FehlerObjekt without running any check.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class AeinMapper : DatenMapper<Aein>, IAeinMapper
    {
        /// <summary>
        /// Query passed to _HoleAlleFuerFilter by ErmittleSichtbareKennzahlenFelder. It is assigned
        /// in _DefiniereGenerierteSqlStatements.
        /// </summary>
        protected string _SelectFuerKennzahlen;
        private string _SqlHoleMerkmaleFuerEineBezeichnung;
        private string _SelectFuerMarktplaetzeAnzeigen;

        /// <summary>
        /// Empty, so no key field of Aein is rejected here.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Aein element)
        {
        }

        public override Aein ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // aein_attributOpti is not a column of dbo.aein; the select-all and Merkmal queries
            // supply it by aliasing opti_wert. aein_mandant, aein_editor and aein_edidat are
            // written by the insert but not read back here.
            return new Aein
            {
                aein_kontext = _ErmittleWert<string>(datensatz, "aein_kontext"),
                aein_key_aein = _ErmittleWert<string>(datensatz, "aein_key_aein"),
                aein_attribut = _ErmittleWert<string>(datensatz, "aein_attribut"),
                aein_kategorie = _ErmittleWert<string>(datensatz, "aein_kategorie"),
                aein_spalten = _ErmittleWert<string>(datensatz, "aein_spalten"),
                aein_reihenfolge = _ErmittleWert<int>(datensatz, "aein_reihenfolge"),
                aein_bereich = _ErmittleWert<string>(datensatz, "aein_bereich"),
                aein_istSichtbar = _ErmittleWert<bool>(datensatz, "aein_istSichtbar"),
                aein_typ = _ErmittleWert<string>(datensatz, "aein_typ"),
                aein_istPflichtfeld = _ErmittleWert<bool>(datensatz, "aein_istPflichtfeld"),
                aein_istEditierbar = _ErmittleWert<bool>(datensatz, "aein_istEditierbar"),
                aein_option = _ErmittleWert<short?>(datensatz, "aein_option"),
                aein_attributOpti = _ErmittleWert<string>(datensatz, "aein_attributOpti"),
                aein_key_aeik = _ErmittleWert<int>(datensatz, "aein_key_aeik")
            };
        }

        public IList<Aein> ErmittleSichtbareKennzahlenFelder(ServerParameter serverParameter, IList<Filterkriterium> kennzahlenFilter)
        {
            // Passes the caller's filter criteria and the Kennzahlen query to the inherited
            // _HoleAlleFuerFilter, whose result is returned.
            return _HoleAlleFuerFilter(serverParameter, kennzahlenFilter, _SelectFuerKennzahlen);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The LEFT JOIN keeps aein rows that have no matching opti entry; their
            // aein_attributOpti is then NULL.
            _SqlSelectAlle = @"SELECT aein.*, opti_wert AS aein_attributOpti FROM dbo.aein LEFT JOIN dbo.OPTI ON opti_mandant=aein_mandant AND opti_option=aein_option WHERE aein_mandant = @Mandant";
            _SqlInsert = @"INSERT INTO dbo.aein (aein_kontext, aein_key_aein, aein_attribut, aein_kategorie, aein_spalten, aein_reihenfolge, aein_bereich, aein_istSichtbar, 
                           aein_istPflichtfeld, aein_istEditierbar, aein_typ, aein_mandant, aein_option, aein_editor, aein_edidat, aein_key_aeik) VALUES 
                           (@aein_kontext, @aein_key_aein, @aein_attribut, @aein_kategorie, @aein_spalten, @aein_reihenfolge, @aein_bereich, @aein_istSichtbar, 
                           @aein_istPflichtfeld, @aein_istEditierbar, @aein_typ, @aein_mandant, @aein_option, @aein_editor, @aein_edidat, @aein_key_aeik)";
            // Removes every aein row of the mandant, with no further condition.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.aein WHERE aein_mandant = @Mandant";
            // UPPER plus DISTINCT collapses names that differ only in case, so 'Preis' and 'PREIS'
            // give one row 'PREIS'. The parentheses make the 'Verteilung' exception apply only to
            // the category test. Such a row must still be visible and belong to one of the two
            // contexts.
            _SelectFuerKennzahlen = @"SELECT DISTINCT UPPER(aein_attribut) AS 'aein_attribut' FROM dbo.aein
                                     WHERE aein_mandant = @Mandant 
                                     AND aein_kontext IN ('ArtikelAnzeige', 'ArtikelVerwaltung') 
                                     AND (aein_kategorie IN ('Preise_Kennzahlen', 'KennzahlenGrid') OR aein_attribut = 'Verteilung')
                                     AND aein_istSichtbar = 1";
            // Starts from aeik rows with the given Bezeichnung. Because the WHERE clause tests
            // aein_kontext, aeik rows without a matching aein row drop out, so only linked
            // Merkmalsbearbeitung rows are returned.
            _SqlHoleMerkmaleFuerEineBezeichnung = @"SELECT opti_wert AS aein_attributOpti, aein.*
                                                    FROM dbo.aeik
                                                    LEFT JOIN dbo.aein ON aein_mandant = aeik_mandant AND aein_key_aeik = aeik_key_aeik
                                                    LEFT JOIN dbo.opti ON opti_mandant = aein_mandant AND opti_option = aein_option 
                                                    WHERE aeik_mandant = @Mandant
                                                    AND aein_kontext = 'Merkmalsbearbeitung'
                                                    AND aeik_Bezeichnung = @Bezeichnung";
            // Matches any of three attribute names; HoleMarktplaetzeAnzeigen only checks whether
            // such rows exist.
            _SelectFuerMarktplaetzeAnzeigen = @"SELECT * FROM dbo.aein WHERE aein_mandant = @Mandant AND (aein_attribut = 'OnlineFiliale' OR  aein_attribut = 'OnlineKu13' OR  aein_attribut = 'OnlinePos')";
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Aein element)
        {
            // No delete-by-key statement is defined in this mapper, so there is nothing to bind.
            return new IDataParameter[0];
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Aein element)
        {
            // Sixteen parameters, one for each placeholder in _SqlInsert, including the editor and
            // edit date that ErzeugeDatenObjektAus does not read.
            return new IDataParameter[]
            {
                Abfragen.ErzeugeParameter("@aein_kontext",  element.aein_kontext),
                Abfragen.ErzeugeParameter("@aein_key_aein",  element.aein_key_aein),
                Abfragen.ErzeugeParameter("@aein_attribut",  element.aein_attribut),
                Abfragen.ErzeugeParameter("@aein_kategorie",  element.aein_kategorie),
                Abfragen.ErzeugeParameter("@aein_spalten",  element.aein_spalten),
                Abfragen.ErzeugeParameter("@aein_reihenfolge",  element.aein_reihenfolge),
                Abfragen.ErzeugeParameter("@aein_bereich",  element.aein_bereich),
                Abfragen.ErzeugeParameter("@aein_istSichtbar",  element.aein_istSichtbar),
                Abfragen.ErzeugeParameter("@aein_istPflichtfeld",  element.aein_istPflichtfeld),
                Abfragen.ErzeugeParameter("@aein_istEditierbar",  element.aein_istEditierbar),
                Abfragen.ErzeugeParameter("@aein_option",  element.aein_option),
                Abfragen.ErzeugeParameter("@aein_typ",  element.aein_typ),
                Abfragen.ErzeugeParameter("@aein_mandant", element.aein_mandant),
                Abfragen.ErzeugeParameter("@aein_editor", element.aein_editor),
                Abfragen.ErzeugeParameter("@aein_edidat", element.aein_edidat),
                Abfragen.ErzeugeParameter("@aein_key_aeik", element.aein_key_aeik)
            };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Aein element)
        {
            // Assigns a new FehlerObjekt rather than running a validator, so no check is applied
            // to Aein elements here.
            AktuelleFehlermeldungen = new FehlerObjekt();
        }

        public ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung)
        {
            // @Bezeichnung is compared with aeik_Bezeichnung by equality.
            IDataParameter[] paras = new IDataParameter[] 
                                    { 
                                     Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                     Abfragen.ErzeugeParameter("@Bezeichnung", bezeichnung)
                                    };

            return _FuehreSqlStatementAus(parameter, paras, _SqlHoleMerkmaleFuerEineBezeichnung);
        }

        public bool HoleMarktplaetzeAnzeigen(ServerParameter parameter)
        {
            // Loads the matching rows in full only to count them. A single 'OnlinePos' row gives
            // true; no row gives false.
            var dieElemente = _FuehreSqlStatementAus(parameter, _SelectFuerMarktplaetzeAnzeigen);

            return dieElemente.Count > 0;
        }
    }
}
