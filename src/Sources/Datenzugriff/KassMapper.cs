/*
 * Reads and writes kass rows of a client through the shared DatenMapper base, using a three-part
 * key of kass_kasse, kass_mandant and kass_key_fili. The full list query joins each row to its
 * fili branch and derives a DarfGeaendertWerden flag from related send and kast rows.
 * HoleEinfacheListeFuerFilter offers a plain filtered query on kass alone. Parameter lists feed
 * the @ placeholders of the insert, update and delete statements, ErzeugeDatenObjektAus turns a
 * record into a Kass marked Geaendert, and KassPruefung supplies the validation messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KassMapper : DatenMapper<Kass>, IKassMapper
    {
        /// <summary>
        /// Holds a plain query over kass without joins, used by HoleEinfacheListeFuerFilter.
        /// </summary>
        private string _SqlSelectEinfacheListe;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            this._SqlSelectKurzliste = "SELECT kass_mandant FROM dbo.kass WHERE kass_mandant = @Mandant";
            this._SqlSelectEinfacheListe = "SELECT * FROM dbo.kass WHERE kass_mandant = @Mandant";
        }

        /// <summary>
        /// Passes the caller's filter criteria and the plain kass query to the base helper
        /// _HoleAlleFuerFilter. Its result therefore has none of the columns that _SqlSelectAlle
        /// adds through joins and CASE (DarfGeaendertWerden, fili_fili, fili_kurz).
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Kass> HoleEinfacheListeFuerFilter(
            ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            return this._HoleAlleFuerFilter(serverParameter, filterkriterien, this._SqlSelectEinfacheListe);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // DarfGeaendertWerden is 0 when a matching kast or send row exists or kass_typ is 255,
            // and 1 otherwise; for example, a row with kass_typ 1 and no send or kast row gets 1.
            // The inner join to fili keeps only rows whose branch exists. DISTINCT collapses the
            // copies that arise when several send or kast rows match one kass row. Rows with
            // kass_typ 2 are never listed.
            this._SqlSelectAlle = @"
SELECT DISTINCT kass.*, 
       CASE WHEN kast_mandant IS NOT NULL OR send_mandant IS NOT NULL OR kass_typ = 255 THEN 0 ELSE 1 END AS DarfGeaendertWerden,
       fili_fili, fili_kurz
  FROM dbo.kass 
  JOIN dbo.fili ON kass_mandant = fili_mandant AND kass_key_fili = fili_key_fili
  LEFT OUTER JOIN dbo.send ON kass_mandant = send_mandant AND kass_key_fili = send_key_fili AND kass_kasse = send_kasse
  LEFT OUTER JOIN dbo.kast ON kass_mandant = kast_mandant AND kass_key_fili = kast_key_fili AND kass_kasse = kast_kasse
 WHERE kass_mandant = @Mandant
   AND kass_typ <> 2";

            // Reads only kass columns and uses all three key parts; the joined columns of the list
            // query are not in this result.
            this._SqlSelectEinen = @"
SELECT *
  FROM dbo.kass 
 WHERE kass_kasse = @KassKasse
   AND kass_mandant = @KassMandant
   AND kass_key_fili = @KassKeyFili";

            this._SqlDelete = @"DELETE FROM dbo.kass
 WHERE kass_kasse = @KassKasse 
   AND kass_mandant = @KassMandant 
   AND kass_key_fili = @KassKeyFili";

            // Sets 21 columns and keeps the three key parts in the WHERE clause. kass_TermID is
            // read in ErzeugeDatenObjektAus but is neither updated nor inserted here.
            this._SqlUpdate = @" UPDATE dbo.kass
   SET kass_bez = @KassBez,
       kass_typ = @KassTyp,
       kass_Adresse = @KassAdresse,
       kass_editor = @KassEditor,
       kass_editdat = @KassEditdat,
       kass_bildexport = @KassBildexport,
       kass_Remote_Update = @KassRemoteUpdate,
       kass_Remote_Transfer = @KassRemoteTransfer,
       kass_Remote_Lokal = @KassRemoteLokal,
       kass_aktiv = @KassAktiv,
       kass_Schnittstelle = @KassSchnittstelle,
       kass_Etikettendruck = @KassEtikettendruck,
       kass_atpc_nummer = @KassAtpcNummer,
       kass_zip_aktiv = @KassZipAktiv,
       kass_ausgabekonten = @KassAusgabekonten,
       kass_EcCash = @KassEcCash,
       kass_version_export = @KassVersionExport,
       kass_version_import = @KassVersionImport,
       kass_version_kasse = @KassVersionKasse,
       kass_retouren = @KassRetouren,
       kass_export_einstellungen = @KassExportEinstellungen
 WHERE kass_kasse = @KassKasse 
   AND kass_mandant = @KassMandant 
   AND kass_key_fili = @KassKeyFili";

            // Lists 24 columns and 24 placeholders in the same order. Adding a column means
            // changing this list, _SqlUpdate and the save parameter list together.
            this._SqlInsert = @"INSERT dbo.kass (kass_kasse, kass_mandant, kass_key_fili, kass_bez,
  kass_typ, kass_Adresse, kass_editor, kass_editdat,
  kass_bildexport, kass_Remote_Update, kass_Remote_Transfer, kass_Remote_Lokal,
  kass_aktiv, kass_Schnittstelle, kass_Etikettendruck, kass_atpc_nummer,
  kass_zip_aktiv, kass_ausgabekonten, kass_EcCash,
  kass_version_export, kass_version_import, kass_version_kasse, kass_retouren, kass_export_einstellungen)
VALUES (@KassKasse, @KassMandant, @KassKeyFili, @KassBez,
  @KassTyp, @KassAdresse, @KassEditor, @KassEditdat,
  @KassBildexport, @KassRemoteUpdate, @KassRemoteTransfer, @KassRemoteLokal,
  @KassAktiv, @KassSchnittstelle, @KassEtikettendruck, @KassAtpcNummer,
  @KassZipAktiv, @KassAusgabekonten, @KassEcCash,
  @KassVersionExport, @KassVersionImport, @KassVersionKasse, @KassRetouren, @KassExportEinstellungen)";

            // Removes every kass row of the client in @Mandant.
            this._SqlDeleteFuerFilter = "DELETE FROM dbo.kass WHERE kass_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Kass element)
        {
            // Checks only kass_kasse and kass_mandant. Both are bytes, so the test rejects the
            // value 0 for either one; kass_key_fili is not checked here.
            if (element.kass_kasse <= 0 || element.kass_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        #region IDatenMapper Members

        /// <summary>
        /// Reads each column by name, with the capitalisation used in the SQL (kass_Adresse,
        /// kass_TermID, kass_EcCash).
        /// </summary>
        public override Kass ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Kass element = new Kass();

            element.kass_kasse = _ErmittleWert<Byte>(datensatz, "kass_kasse");
            element.kass_mandant = _ErmittleWert<Byte>(datensatz, "kass_mandant");
            element.kass_key_fili = _ErmittleWert<Int32>(datensatz, "kass_key_fili");
            element.kass_bez = _ErmittleWert<string>(datensatz, "kass_bez");
            element.kass_typ = _ErmittleWert<Byte>(datensatz, "kass_typ");
            element.kass_adresse = _ErmittleWert<string>(datensatz, "kass_Adresse");
            element.kass_editor = _ErmittleWert<Int16>(datensatz, "kass_editor");
            element.kass_editdat = _ErmittleWert<DateTime>(datensatz, "kass_editdat");
            element.kass_bildexport = _ErmittleWert<Boolean?>(datensatz, "kass_bildexport");
            element.kass_remote_update = _ErmittleWert<string>(datensatz, "kass_Remote_Update");
            element.kass_remote_transfer = _ErmittleWert<string>(datensatz, "kass_Remote_Transfer");
            element.kass_remote_lokal = _ErmittleWert<string>(datensatz, "kass_Remote_Lokal");
            element.kass_aktiv = _ErmittleWert<Boolean?>(datensatz, "kass_aktiv");
            element.kass_schnittstelle = _ErmittleWert<Byte>(datensatz, "kass_Schnittstelle");
            element.kass_etikettendruck = _ErmittleWert<Boolean?>(datensatz, "kass_Etikettendruck");
            element.kass_atpc_nummer = _ErmittleWert<Int32?>(datensatz, "kass_atpc_nummer");
            element.kass_zip_aktiv = _ErmittleWert<Boolean?>(datensatz, "kass_zip_aktiv");
            element.kass_ausgabekonten = _ErmittleWert<Boolean?>(datensatz, "kass_ausgabekonten");
            element.kass_termid = _ErmittleWert<Int16>(datensatz, "kass_TermID");
            element.kass_eccash = _ErmittleWert<Boolean?>(datensatz, "kass_EcCash");
            element.kass_version_export = _ErmittleWert<string>(datensatz, "kass_version_export");
            element.kass_version_import = _ErmittleWert<string>(datensatz, "kass_version_import");
            element.kass_version_kasse = _ErmittleWert<string>(datensatz, "kass_version_kasse");
            // DarfGeaendertWerden, fili_fili and fili_kurz come from the joins and the CASE
            // expression of _SqlSelectAlle, not from the kass table.
            element.DarfGeaendertWerden = _ErmittleWert<bool>(datensatz, "DarfGeaendertWerden");
            element.fili_fili = _ErmittleWert<Decimal?>(datensatz, "fili_fili");
            element.fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz");
            element.kass_retouren = _ErmittleWert<bool>(datensatz, "kass_retouren");
            element.kass_export_einstellungen = _ErmittleWert<bool>(datensatz, "kass_export_einstellungen");
            // Marks the element Geaendert, as the other mappers in this namespace do.
            element.Status = ElementStatus.Geaendert;
            return element;
        }

        /// <summary>
        /// Supplies all 24 placeholders of _SqlInsert. _SqlUpdate uses the same names, with its
        /// three key values landing in the WHERE clause. kass_termid, DarfGeaendertWerden and the
        /// fili fields are not sent.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kass element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@KassKasse", element.kass_kasse),
                Abfragen.ErzeugeParameter("@KassMandant", element.kass_mandant),
                Abfragen.ErzeugeParameter("@KassKeyFili", element.kass_key_fili),
                Abfragen.ErzeugeParameter("@KassBez", element.kass_bez),
                Abfragen.ErzeugeParameter("@KassTyp", element.kass_typ),
                Abfragen.ErzeugeParameter("@KassAdresse", element.kass_adresse),
                Abfragen.ErzeugeParameter("@KassEditor", element.kass_editor),
                Abfragen.ErzeugeParameter("@KassEditdat", element.kass_editdat),
                Abfragen.ErzeugeParameter("@KassBildexport", element.kass_bildexport),
                Abfragen.ErzeugeParameter("@KassRemoteUpdate", element.kass_remote_update),
                Abfragen.ErzeugeParameter("@KassRemoteTransfer", element.kass_remote_transfer),
                Abfragen.ErzeugeParameter("@KassRemoteLokal", element.kass_remote_lokal),
                Abfragen.ErzeugeParameter("@KassAktiv", element.kass_aktiv),
                Abfragen.ErzeugeParameter("@KassSchnittstelle", element.kass_schnittstelle),
                Abfragen.ErzeugeParameter("@KassEtikettendruck", element.kass_etikettendruck),
                Abfragen.ErzeugeParameter("@KassAtpcNummer", element.kass_atpc_nummer),
                Abfragen.ErzeugeParameter("@KassZipAktiv", element.kass_zip_aktiv),
                Abfragen.ErzeugeParameter("@KassAusgabekonten", element.kass_ausgabekonten),
                Abfragen.ErzeugeParameter("@KassEcCash", element.kass_eccash),
                Abfragen.ErzeugeParameter("@KassVersionExport", element.kass_version_export),
                Abfragen.ErzeugeParameter("@KassVersionImport", element.kass_version_import),
                Abfragen.ErzeugeParameter("@KassVersionKasse", element.kass_version_kasse),
                Abfragen.ErzeugeParameter("@KassRetouren", element.kass_retouren),
                Abfragen.ErzeugeParameter("@KassExportEinstellungen", element.kass_export_einstellungen)
            };
        }

        /// <summary>
        /// Holds the three key parts, matching _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kass element)
        {
            return new IDataParameter[] 
            {
                Abfragen.ErzeugeParameter("@KassKasse", element.kass_kasse),
                Abfragen.ErzeugeParameter("@KassMandant", element.kass_mandant),
                Abfragen.ErzeugeParameter("@KassKeyFili", element.kass_key_fili)
            };
        }

        /// <summary>
        /// Replaces AktuelleFehlermeldungen with the result of KassPruefung for this element.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kass element)
        {
            this.AktuelleFehlermeldungen = new KassPruefung().Pruefe(element);
        }

        #endregion
    }
}
