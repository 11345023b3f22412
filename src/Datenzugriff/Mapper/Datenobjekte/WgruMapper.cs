/*
 * Maps rows of dbo.wgru to Wgru objects and back for the generic DatenMapper base. The SQL texts
 * set in _DefiniereGenerierteSqlStatements use named placeholders, and the two parameter-list
 * methods must supply exactly those names. The storage list covers every placeholder of _SqlUpdate
 * and _SqlInsert. The deletion list covers the key pair used by _SqlDelete and _SqlSelectEinen. A
 * row is identified by wgru_mandant together with wgru_warengrp, which _PruefeSchluesselFelder
 * requires. Loaded rows become Wgru objects marked unchanged, and validation messages come from
 * WgruPruefung.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{

    public class WgruMapper : DatenMapper<Wgru>, IWgruMapper
    {
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Both list queries filter only by Mandant and use the name @Mandant, not the
            // @WgruMandant of the key-based statements, so they need a value under that other
            // name.
            _SqlSelectAlle      = "SELECT * FROM dbo.wgru WHERE wgru_mandant = @Mandant";
            _SqlSelectKurzliste = "SELECT * FROM dbo.wgru WHERE wgru_mandant = @Mandant";
            // Selects a single row by its full key, using the same two parameter names that
            // _ErstelleParameterListeFuerLoeschung produces.
            _SqlSelectEinen     = "SELECT * FROM dbo.wgru WHERE wgru_mandant = @WgruMandant" + 
					              "   AND wgru_warengrp = @WgruWarengrp";
            _SqlDelete = "DELETE FROM dbo.wgru WHERE wgru_mandant = @WgruMandant" + 
				         "   AND wgru_warengrp = @WgruWarengrp";
            // Sets the 26 non-key columns and finds the row through both key columns in the WHERE
            // clause, so an update never changes the key itself.
            _SqlUpdate = " UPDATE dbo.wgru" + 
				         "    SET wgru_bez = @WgruBez," + 
				         "        wgru_kurz = @WgruKurz," + 
				         "        wgru_prlg = @WgruPrlg," + 
				         "        wgru_risiko = @WgruRisiko," + 
				         "        wgru_aufs = @WgruAufs," + 
				         "        wgru_bild_name = @WgruBildName," + 
				         "        wgru_gg = @WgruGg," + 
				         "        wgru_ziswarengrp = @WgruZiswarengrp," + 
				         "        wgru_key_mwkz = @WgruKeyMwkz," + 
				         "        wgru_gpl_verk = @WgruGplVerk," + 
				         "        wgru_gpl_abverk = @WgruGplAbverk," + 
				         "        wgru_AltEAS = @WgruAltEAS," + 
				         "        wgru_ettyp = @WgruEttyp," + 
				         "        wgru_praemie = @WgruPraemie," + 
				         "        wgru_praedat = @WgruPraedat," + 
				         "        wgru_editor = @WgruEditor," + 
				         "        wgru_editdat = @WgruEditdat," + 
				         "        wgru_Datev_Kost1 = @WgruDatevKost1," + 
				         "        wgru_Datev_Kost2 = @WgruDatevKost2," + 
				         "        wgru_Lager = @WgruLager," + 
				         "        wgru_kurz_Kasse = @WgruKurzKasse," + 
				         "        wgru_gg2 = @WgruGg2," + 
				         "        wgru_gg3 = @WgruGg3," + 
				         "        wgru_WEB_GG = @WgruWEBGG," + 
				         "        wgru_WEB_Bez = @WgruWEBBez," + 
				         "        wgru_WEB_Memo = @WgruWEBMemo" + 
				         " WHERE wgru_mandant = @WgruMandant" + 
				         "   AND wgru_warengrp = @WgruWarengrp";
            // Writes all 28 columns including the key pair; a new column has to be added here, in
            // _SqlUpdate, in the storage parameter list and in ErzeugeDatenObjektAus together.
            _SqlInsert = "INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_kurz,   wgru_prlg, wgru_risiko, wgru_aufs, wgru_bild_name,   wgru_gg, wgru_ziswarengrp, wgru_key_mwkz, wgru_gpl_verk,   wgru_gpl_abverk, wgru_AltEAS, wgru_ettyp, wgru_praemie,   wgru_praedat, wgru_editor, wgru_editdat, wgru_Datev_Kost1,   wgru_Datev_Kost2, wgru_Lager, wgru_kurz_Kasse, wgru_gg2,   wgru_gg3, wgru_WEB_GG, wgru_WEB_Bez, wgru_WEB_Memo) VALUES (@WgruMandant, @WgruWarengrp, @WgruBez, @WgruKurz,   @WgruPrlg, @WgruRisiko, @WgruAufs, @WgruBildName,   @WgruGg, @WgruZiswarengrp, @WgruKeyMwkz, @WgruGplVerk,   @WgruGplAbverk, @WgruAltEAS, @WgruEttyp, @WgruPraemie,   @WgruPraedat, @WgruEditor, @WgruEditdat, @WgruDatevKost1,   @WgruDatevKost2, @WgruLager, @WgruKurzKasse, @WgruGg2,   @WgruGg3, @WgruWEBGG, @WgruWEBBez, @WgruWEBMemo)";
        }

        /// <summary>
        /// Rejects a Mandant of zero or below, and a Warengruppe that is null, empty or only
        /// whitespace such as "  "; the ArgumentException carries no message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Wgru element)
        {
            if (element.wgru_mandant <= 0 || string.IsNullOrWhiteSpace(element.wgru_warengrp))
            {
                throw new System.ArgumentException();
            }
        }

        /// <summary>
        /// The casts are unboxing casts, so each value must arrive with exactly the cast type:
        /// wgru_mandant as a byte, wgru_editor as a short, wgru_key_mwkz as a short. A different
        /// numeric type throws InvalidCastException.
        /// </summary>
        public override Wgru ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Wgru();
            element.wgru_mandant = (byte)datensatz["wgru_mandant"];

            // wgru_warengrp, wgru_bez and wgru_prlg have no DBNull check, because casting DBNull
            // to string throws. Trim removes surrounding padding, so "A1   " is stored as "A1".
            element.wgru_warengrp = ((string)datensatz["wgru_warengrp"]).Trim();
            element.wgru_bez      = ((string)datensatz["wgru_bez"]).Trim();
            // Nullable columns are compared with DBNull.Value first and become null; only a real
            // value is cast and, for strings, trimmed.
            element.wgru_kurz     = (datensatz["wgru_kurz"]     == System.DBNull.Value ? null : ((string)datensatz["wgru_kurz"]).Trim());
            element.wgru_prlg     = ((string)datensatz["wgru_prlg"]).Trim();
            element.wgru_risiko   = (datensatz["wgru_risiko"]   == System.DBNull.Value ? null : ((string)datensatz["wgru_risiko"]).Trim());
            element.wgru_aufs     = (datensatz["wgru_aufs"]     == System.DBNull.Value ? null : (decimal?)datensatz["wgru_aufs"]);
            element.wgru_bild_name = (datensatz["wgru_bild_name"] == System.DBNull.Value ? null : ((string)datensatz["wgru_bild_name"]).Trim());
            element.wgru_gg           = (datensatz["wgru_gg"]           == System.DBNull.Value ? null : ((string)datensatz["wgru_gg"]).Trim());
            element.wgru_ziswarengrp  = (datensatz["wgru_ziswarengrp"]  == System.DBNull.Value ? null : ((string)datensatz["wgru_ziswarengrp"]).Trim());
            element.wgru_key_mwkz     = (datensatz["wgru_key_mwkz"]     == System.DBNull.Value ? null : (short?)datensatz["wgru_key_mwkz"]);
            element.wgru_gpl_verk     = (datensatz["wgru_gpl_verk"]     == System.DBNull.Value ? null : (decimal?)datensatz["wgru_gpl_verk"]);
            element.wgru_gpl_abverk   = (datensatz["wgru_gpl_abverk"]   == System.DBNull.Value ? null : (decimal?)datensatz["wgru_gpl_abverk"]);
            element.wgru_alteas  = (datensatz["wgru_AltEAS"]  == System.DBNull.Value ? null : (bool?)datensatz["wgru_AltEAS"]);
            element.wgru_ettyp   = (datensatz["wgru_ettyp"]   == System.DBNull.Value ? null : ((string)datensatz["wgru_ettyp"]).Trim());
            element.wgru_praemie = (datensatz["wgru_praemie"] == System.DBNull.Value ? null : ((string)datensatz["wgru_praemie"]).Trim());
            element.wgru_praedat = (datensatz["wgru_praedat"] == System.DBNull.Value ? null : (System.DateTime?)datensatz["wgru_praedat"]);
            // Like the key, these columns are read without a DBNull check: wgru_editor,
            // wgru_editdat, both Datev fields, wgru_kurz_Kasse and wgru_WEB_GG. Each must hold a
            // value.
            element.wgru_editor  = (short)datensatz["wgru_editor"];
            element.wgru_editdat = (System.DateTime)datensatz["wgru_editdat"];
            element.wgru_datev_kost1 = ((string)datensatz["wgru_Datev_Kost1"]).Trim();
            element.wgru_datev_kost2 = ((string)datensatz["wgru_Datev_Kost2"]).Trim();
            element.wgru_lager = (datensatz["wgru_Lager"] == System.DBNull.Value ? null : (bool?)datensatz["wgru_Lager"]);
            element.wgru_kurz_kasse = ((string)datensatz["wgru_kurz_Kasse"]).Trim();
            element.wgru_gg2    = (datensatz["wgru_gg2"]    == System.DBNull.Value ? null : ((string)datensatz["wgru_gg2"]).Trim());
            element.wgru_gg3    = (datensatz["wgru_gg3"]    == System.DBNull.Value ? null : ((string)datensatz["wgru_gg3"]).Trim());
            element.wgru_web_gg   = (byte)datensatz["wgru_WEB_GG"];
            element.wgru_web_bez  = (datensatz["wgru_WEB_Bez"]  == System.DBNull.Value ? null : ((string)datensatz["wgru_WEB_Bez"]).Trim());
            element.wgru_web_memo = (datensatz["wgru_WEB_Memo"] == System.DBNull.Value ? null : ((string)datensatz["wgru_WEB_Memo"]).Trim());
            // The object has just been read from the table, so it starts as Nicht_geändert.
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Wgru element)
        {
            // Every placeholder of _SqlUpdate and _SqlInsert needs its entry here, 28 in all. The
            // two key values serve the WHERE clause of the update and the first two columns of the
            // insert.
            return new IDataParameter[] {
				Abfragen.ErzeugeParameter("@WgruMandant", element.wgru_mandant),
				Abfragen.ErzeugeParameter("@WgruWarengrp", element.wgru_warengrp),
				Abfragen.ErzeugeParameter("@WgruBez", element.wgru_bez),
				Abfragen.ErzeugeParameter("@WgruKurz", element.wgru_kurz),
				Abfragen.ErzeugeParameter("@WgruPrlg", element.wgru_prlg),
				Abfragen.ErzeugeParameter("@WgruRisiko", element.wgru_risiko),
				Abfragen.ErzeugeParameter("@WgruAufs", element.wgru_aufs),
				Abfragen.ErzeugeParameter("@WgruBildName", element.wgru_bild_name),
				Abfragen.ErzeugeParameter("@WgruGg", element.wgru_gg),
				Abfragen.ErzeugeParameter("@WgruZiswarengrp", element.wgru_ziswarengrp),
				Abfragen.ErzeugeParameter("@WgruKeyMwkz", element.wgru_key_mwkz),
				Abfragen.ErzeugeParameter("@WgruGplVerk", element.wgru_gpl_verk),
				Abfragen.ErzeugeParameter("@WgruGplAbverk", element.wgru_gpl_abverk),
				Abfragen.ErzeugeParameter("@WgruAltEAS", element.wgru_alteas),
				Abfragen.ErzeugeParameter("@WgruEttyp", element.wgru_ettyp),
				Abfragen.ErzeugeParameter("@WgruPraemie", element.wgru_praemie),
				Abfragen.ErzeugeParameter("@WgruPraedat", element.wgru_praedat),
				Abfragen.ErzeugeParameter("@WgruEditor", element.wgru_editor),
				Abfragen.ErzeugeParameter("@WgruEditdat", element.wgru_editdat),
				Abfragen.ErzeugeParameter("@WgruDatevKost1", element.wgru_datev_kost1),
				Abfragen.ErzeugeParameter("@WgruDatevKost2", element.wgru_datev_kost2),
				Abfragen.ErzeugeParameter("@WgruLager", element.wgru_lager),
				Abfragen.ErzeugeParameter("@WgruKurzKasse", element.wgru_kurz_kasse),
				Abfragen.ErzeugeParameter("@WgruGg2", element.wgru_gg2),
				Abfragen.ErzeugeParameter("@WgruGg3", element.wgru_gg3),
				Abfragen.ErzeugeParameter("@WgruWEBGG", element.wgru_web_gg),
				Abfragen.ErzeugeParameter("@WgruWEBBez", element.wgru_web_bez),
				Abfragen.ErzeugeParameter("@WgruWEBMemo", element.wgru_web_memo) };
        }


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Wgru element)
        {
            // Only the key pair, matching the placeholders of _SqlDelete and _SqlSelectEinen.
            return new IDataParameter[] {
				Abfragen.ErzeugeParameter("@WgruMandant", element.wgru_mandant),
				Abfragen.ErzeugeParameter("@WgruWarengrp", element.wgru_warengrp) };
        }


        protected override void _SetzeAktuelleFehlermeldungenFuer(Wgru element)
        {
            // Each call builds a new WgruPruefung and replaces AktuelleFehlermeldungen with its
            // result rather than adding to earlier messages.
            AktuelleFehlermeldungen = new WgruPruefung().Pruefe(element);
        }

    }

}
