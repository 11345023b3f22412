-- Schema der ElvoNex-Datenbank: die Tabellen und Spalten, die die Statements der Bibliothek lesen und schreiben.

CREATE TABLE dbo.kdap (
    kdap_mandant tinyint,
    kdap_key_kund int,
    kdap_key_kdap int,
    kdap_name varchar(60),
    kdap_position varchar(60),
    kdap_mail varchar(100),
    kdap_telefon varchar(30),
    kdap_hauptansprechpartner bit,
    kdap_editor smallint,
    kdap_editdat datetime,
    kdap_deleditor smallint,
    kdap_deldat datetime
);

CREATE TABLE dbo.land (
    land_mandant tinyint,
    land_land varchar(3),
    land_bez varchar(30),
    land_spr varchar(3),
    land_landnr decimal(5, 0),
    land_typ tinyint,
    land_editor smallint,
    land_editdat datetime,
    land_waer varchar(3),
    land_ust_kennz varchar(3),
    land_ust_laenge smallint,
    land_Kfz varchar(3),
    land_UST_Kurz varchar(10),
    land_UST_Bez varchar(30),
    land_UST_Format varchar(30),
    land_iso varchar(3)
);

CREATE TABLE dbo.serv (
    serv_mandant tinyint,
    serv_key_serv int,
    serv_serv varchar(6),
    serv_bez varchar(30),
    serv_editor smallint,
    serv_editdat datetime
);

CREATE TABLE dbo.spra (
    spra_mandant tinyint,
    spra_spr varchar(3),
    spra_bez varchar(30),
    spra_editor smallint,
    spra_editdat datetime
);

CREATE TABLE dbo.opti (
    opti_mandant tinyint,
    opti_option int,
    opti_wert varchar(255)
);

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_spr varchar(3),
    fili_fili decimal(5, 0),
    fili_kurz varchar(30),
    fili_aufs decimal(18, 4),
    fili_ettyp varchar(3),
    fili_verein varchar(6),
    fili_mitg varchar(20),
    fili_ust_ident varchar(20),
    fili_memo varchar(max),
    fili_leitwaer varchar(3),
    fili_waer varchar(3),
    fili_ztlg bit,
    fili_fiagr varchar(6),
    fili_ges_flaeche decimal(10, 2),
    fili_ver_flaeche decimal(10, 2),
    fili_aktiv bit,
    fili_land varchar(3),
    fili_hpztlg bit,
    fili_ztlg_figr varchar(6),
    fili_editor smallint,
    fili_editdat datetime,
    fili_ilnummer varchar(13),
    fili_direktliefer bit,
    fili_Steuernummer varchar(20),
    fili_Betriebsfa varchar(20),
    fili_praemie varchar(6),
    fili_praedat datetime,
    fili_Anlagedatum datetime,
    fili_deleditor smallint,
    fili_deldat datetime,
    fili_Datev_Kost1 varchar(20),
    fili_Datev_Kost2 varchar(20),
    fili_figr varchar(6),
    fili_efnet_status smallint,
    fili_Etikettendruck bit,
    fili_deco_relationid decimal(18, 0),
    fili_deco_storeid decimal(18, 0),
    fili_deco_gebe tinyint,
    fili_ansart_retoure smallint,
    fili_kommissionslager bit,
    fili_onlinefiliale bit
);

CREATE TABLE dbo.waer (
    waer_mandant tinyint,
    waer_waer varchar(3),
    waer_bez varchar(30),
    waer_einheit decimal(18, 4),
    waer_dezi decimal(18, 4),
    waer_rund tinyint,
    waer_abzug decimal(18, 4),
    waer_nummer smallint,
    waer_eu_waer bit,
    waer_editor smallint,
    waer_editdat datetime
);

CREATE TABLE dbo.vere (
    vere_mandant tinyint,
    vere_verein varchar(6),
    vere_bez varchar(30),
    vere_memo varchar(max),
    vere_Katalogpraefix varchar(3),
    vere_Katalogersteller bit,
    vere_editor smallint,
    vere_editdat datetime,
    vere_key_lief int
);

CREATE TABLE dbo.prae (
    prae_mandant tinyint,
    prae_praemie varchar(6),
    prae_bez varchar(30),
    prae_ab datetime,
    prae_bis datetime,
    prae_praeber tinyint,
    prae_mg_um tinyint,
    prae_redu tinyint,
    prae_editor smallint,
    prae_editdat datetime
);

CREATE TABLE dbo.farb (
    farb_mandant tinyint,
    farb_farbe varchar(3),
    farb_bez varchar(30),
    farb_zisgrp varchar(6),
    farb_editor smallint,
    farb_editdat datetime
);

CREATE TABLE dbo.ferg (
    ferg_mandant tinyint,
    ferg_key_ferg int,
    ferg_reihenfolge smallint,
    ferg_listentyp varchar(30),
    ferg_bezeichnung varchar(60),
    ferg_listenreferenz smallint,
    ferg_editor smallint,
    ferg_editdat datetime,
    ferg_sichtbar bit,
    ferg_istpflichtfeld bit,
    ferg_bereich varchar(30)
);

CREATE TABLE dbo.bran (
    bran_mandant tinyint,
    bran_branche varchar(3),
    bran_bez varchar(30),
    bran_zisgrp varchar(6),
    bran_editor smallint,
    bran_editdat datetime
);

CREATE TABLE dbo.bugr (
    bugr_Grund varchar(3),
    bugr_mandant tinyint,
    bugr_Bez varchar(30),
    bugr_editor smallint,
    bugr_Editdat datetime
);

CREATE TABLE dbo.bute (
    bute_mandant tinyint,
    bute_bute varchar(6),
    bute_bez varchar(30),
    bute_editor smallint,
    bute_editdat datetime
);

CREATE TABLE dbo.erle (
    erle_mandant tinyint,
    erle_erlebnis varchar(3),
    erle_bez varchar(30),
    erle_zisgrp varchar(6),
    erle_editor smallint,
    erle_editdat datetime
);

CREATE TABLE dbo.einl (
    einl_mandant tinyint,
    einl_key_einl int,
    einl_einl varchar(6),
    einl_bez varchar(30),
    einl_editor smallint,
    einl_editdat datetime
);

CREATE TABLE dbo.form (
    form_mandant tinyint,
    form_form varchar(3),
    form_zisgrp varchar(6),
    form_bez varchar(30),
    form_editor smallint,
    form_editdat datetime
);

CREATE TABLE dbo.funt (
    funt_funt varchar(6),
    funt_fhpt varchar(6),
    funt_ferl varchar(6),
    funt_fkat varchar(6),
    funt_Bez varchar(60),
    funt_editor smallint,
    funt_editdat datetime
);

CREATE TABLE dbo.furn (
    furn_mandant tinyint,
    furn_furnitur tinyint,
    furn_bez varchar(30),
    furn_key_mwkz smallint,
    furn_praemie varchar(6),
    furn_praedat datetime,
    furn_editor smallint,
    furn_editdat datetime,
    furn_service bit
);

CREATE TABLE dbo.futt (
    futt_mandant tinyint,
    futt_futter varchar(3),
    futt_bez varchar(30),
    futt_editor smallint,
    futt_editdat datetime
);

CREATE TABLE dbo.fobe (
    fobe_key_formular varchar(100),
    fobe_key_berechtigung varchar(100),
    fobe_key_bero int,
    fobe_mandant tinyint,
    fobe_editor smallint,
    fobe_edidat datetime
);

CREATE TABLE dbo.bero (
    bero_key_bero int,
    bero_mandant tinyint,
    bero_bez varchar(60),
    bero_ist_standard bit,
    bero_darf_alles bit,
    bero_darf_merkmale_bearbeiten bit,
    bero_editor smallint,
    bero_edidat datetime
);

CREATE TABLE dbo.robe (
    robe_key_bero int,
    robe_mandant tinyint,
    robe_userid smallint
);

CREATE TABLE dbo.bldi (
    bldi_mandant tinyint,
    bldi_key_diku int,
    bldi_key_blgk int
);

CREATE TABLE dbo.fkat (
    fkat_fkat varchar(6),
    fkat_Bez varchar(60),
    fkat_editor smallint,
    fkat_editdat datetime
);

CREATE TABLE dbo.ferl (
    ferl_ferl varchar(6),
    ferl_fkat varchar(6),
    ferl_Bez varchar(60),
    ferl_editor smallint,
    ferl_editdat datetime
);

CREATE TABLE dbo.fhpt (
    fhpt_fhpt varchar(6),
    fhpt_ferl varchar(6),
    fhpt_fkat varchar(6),
    fhpt_Bez varchar(60),
    fhpt_editor smallint,
    fhpt_editdat datetime
);

CREATE TABLE dbo.makro (
    makro_bezeichnung varchar(100),
    makro_formular varchar(50),
    makro_controls varchar(max),
    makro_formularcaption varchar(100),
    makro_editor smallint
);

CREATE TABLE dbo.wgru (
    wgru_mandant tinyint,
    wgru_warengrp varchar(10),
    wgru_kurz varchar(20),
    wgru_kurz_Kasse varchar(20),
    wgru_bez varchar(60),
    wgru_gg varchar(3),
    wgru_gg2 varchar(3),
    wgru_gg3 varchar(3),
    wgru_risiko varchar(3),
    wgru_key_mwkz smallint,
    wgru_aufs decimal(9, 4),
    wgru_praemie varchar(3),
    wgru_ettyp varchar(3),
    wgru_WEB_Bez varchar(60),
    wgru_WEB_GG tinyint,
    wgru_WEB_Memo varchar(max),
    wgru_prlg varchar(1),
    wgru_bild_name varchar(100),
    wgru_ziswarengrp varchar(4),
    wgru_gpl_verk decimal(18, 4),
    wgru_gpl_abverk decimal(18, 4),
    wgru_AltEAS bit,
    wgru_praedat datetime,
    wgru_editor smallint,
    wgru_editdat datetime,
    wgru_Datev_Kost1 varchar(8),
    wgru_Datev_Kost2 varchar(8),
    wgru_Lager bit
);

CREATE TABLE dbo.grga (
    grga_mandant tinyint,
    grga_gg varchar(3),
    grga_bez varchar(30),
    grga_ref_gg varchar(10),
    grga_aenderbar bit,
    grga_editor smallint,
    grga_editdat datetime,
    grga_Kurz varchar(10),
    grga_gg_herkunft varchar(10)
);

CREATE TABLE dbo.risi (
    risi_mandant tinyint,
    risi_risiko varchar(3),
    risi_bez varchar(30),
    risi_editor smallint,
    risi_editdat datetime
);

CREATE TABLE dbo.mwkz (
    mwkz_mandant tinyint,
    mwkz_key_mwkz smallint,
    mwkz_bez varchar(30),
    mwkz_mwstkz smallint,
    mwkz_mwst_typ smallint,
    mwkz_auswaehlbar bit
);

CREATE TABLE dbo.mwst (
    mwst_mandant tinyint,
    mwst_key_mwkz smallint,
    mwst_ab datetime,
    mwst_proz decimal(5, 2),
    mwst_land varchar(3),
    mwst_editor smallint,
    mwst_editdat datetime,
    mwst_datev_Fibukonto varchar(10)
);

CREATE TABLE dbo.beig (
    beig_mandant tinyint,
    beig_eigenschaft varchar(3),
    beig_bez varchar(30),
    beig_editor smallint,
    beig_editdat datetime
);

CREATE TABLE dbo.benu (
    benu_userid smallint,
    benu_recordtyp tinyint,
    benu_login varchar(30),
    benu_passwort varchar(100),
    benu_editor smallint,
    benu_Editdat datetime,
    benu_Anlagedatum datetime,
    benu_DelEditor smallint,
    benu_DelDat datetime,
    benu_domainlogin varchar(100),
    benu_sprache varchar(3),
    benu_web_passwort varchar(100),
    benu_name varchar(60),
    benu_email varchar(100),
    benu_telefon varchar(30)
);

CREATE TABLE dbo.einst (
    einst_bez varchar(100),
    einst_control varchar(100),
    einst_editor smallint,
    einst_mandant tinyint,
    einst_ist_sichtbar bit
);

CREATE TABLE dbo.brei (
    brei_mandant tinyint,
    brei_key_brei int,
    brei_brei varchar(6),
    brei_bez varchar(30),
    brei_editor smallint,
    brei_editdat datetime
);

CREATE TABLE dbo.cein (
    cein_mandant tinyint,
    cein_userid smallint,
    cein_formular varchar(100),
    cein_konstante varchar(100),
    cein_lfdnr tinyint,
    cein_kategorie varchar(100),
    cein_reihenfolge int,
    cein_aktiv bit,
    cein_konfiguration varchar(max),
    cein_inhalt varchar(max),
    cein_editor smallint,
    cein_editdat datetime
);

CREATE TABLE dbo.guts (
    guts_key_guts int IDENTITY(1, 1),
    guts_mandant tinyint,
    guts_key_guta int,
    guts_nummer varchar(100),
    guts_nummer_erweitert bit,
    guts_key_fili int,
    guts_Kasse tinyint,
    guts_Status tinyint,
    guts_aktion tinyint,
    guts_erzeugt datetime,
    guts_erzeugt_von smallint,
    guts_gueltig_von datetime,
    guts_gueltig_bis datetime,
    guts_Betrag_erstellt decimal(18, 2),
    guts_startwert decimal(18, 2),
    guts_betrag_eingeloest decimal(18, 2),
    guts_fuer_verkauf bit,
    guts_verkauft datetime,
    guts_verkauft_an int,
    guts_verkauft_von_pers int,
    guts_eingeloest datetime,
    guts_eingeloest_von int,
    guts_eingeloest_von_pers int,
    guts_key_fili_eingeloest int,
    guts_kasse_eingeloest tinyint,
    guts_gesperrt datetime,
    guts_gesperrt_von smallint,
    guts_bemerkung varchar(255),
    guts_key_kast int,
    guts_bonnr int,
    guts_kassenbonnummer varchar(30),
    guts_bonpos int,
    guts_vkist_gesamt decimal(18, 2),
    guts_bon_key_fili int,
    guts_bon_kasse tinyint,
    guts_bon_kunde int,
    guts_bon_personal int,
    guts_editor smallint,
    guts_Editdat datetime
);

CREATE TABLE dbo.guth (
    guth_mandant tinyint,
    guth_nummer varchar(100),
    guth_key_guta int,
    guth_key_fili int,
    guth_Kasse tinyint,
    guth_Status tinyint,
    guth_aktion tinyint,
    guth_gueltig_von datetime,
    guth_gueltig_bis datetime,
    guth_Betrag_erstellt decimal(18, 2),
    guth_startwert decimal(18, 2),
    guth_betrag_eingeloest decimal(18, 2),
    guth_verkauft datetime,
    guth_eingeloest datetime,
    guth_gesperrt datetime,
    guth_Bemerkung varchar(255),
    guth_key_kast int,
    guth_bonnr int,
    guth_kassenbonnummer varchar(30),
    guth_bonpos int,
    guth_vkist_gesamt decimal(18, 2),
    guth_bon_key_fili int,
    guth_bon_kasse tinyint,
    guth_bon_kunde int,
    guth_bon_personal int,
    guth_editor smallint,
    guth_Editdat datetime
);

CREATE TABLE dbo.guta (
    guta_mandant tinyint,
    guta_key_guta int,
    guta_bez varchar(30),
    guta_nummer varchar(6),
    guta_editor smallint,
    guta_Editdat datetime
);

CREATE TABLE dbo.pers (
    pers_mandant tinyint,
    pers_key_pers int,
    pers_kurz varchar(10),
    pers_key_fili int,
    pers_spr varchar(3),
    pers_pers decimal(18, 0),
    pers_userid smallint,
    pers_geb datetime,
    pers_arbstd decimal(5, 2),
    pers_gehalt decimal(18, 2),
    pers_memo varchar(max),
    pers_eintr_datum datetime,
    pers_austr_datum datetime,
    pers_kassierer bit,
    pers_editor smallint,
    pers_editdat datetime,
    pers_kostfaktor decimal(9, 4),
    pers_Anlagedatum datetime,
    pers_deleditor smallint,
    pers_deldat datetime,
    pers_praemie varchar(3),
    pers_praedat datetime,
    pers_kr_bonstorno bit,
    pers_kr_ekpreise bit,
    pers_kr_EditAnmeldung bit,
    pers_kr_Gutschrift bit,
    pers_kr_Tagesabschluss bit,
    pers_kr_Passwort varchar(50),
    pers_admin_absta bit
);

CREATE TABLE dbo.kund (
    kund_mandant tinyint,
    kund_key_kund int,
    kund_kurz varchar(30),
    kund_spr varchar(3),
    kund_kund decimal(10, 0),
    kund_memo varchar(4000),
    kund_limit decimal(18, 4),
    kund_geb datetime,
    kund_kunkarte bit,
    kund_zahlungsart tinyint,
    kund_kundenkarte varchar(21),
    kund_Rabattsatz decimal(18, 4),
    kund_Rabatt decimal(18, 4),
    kund_VerbundNr varchar(20),
    kund_editor smallint,
    kund_editdat datetime,
    kund_timestamp timestamp,
    Kund_Eigenschaft1 decimal(10, 0),
    Kund_Eigenschaft2 decimal(10, 0),
    Kund_Eigenschaft3 decimal(10, 0),
    Kund_Eigenschaft4 decimal(10, 0),
    Kund_Eigenschaft5 decimal(10, 0),
    kund_Anlagedatum datetime,
    kund_deleditor smallint,
    kund_deldat datetime,
    kund_praemie varchar(6),
    kund_praedat datetime,
    kund_KonzernNr decimal(10, 0),
    kund_dat_Erstkauf datetime,
    kund_total_Menge int,
    kund_total_Umsatz decimal(18, 4),
    kund_USt_Ident varchar(16),
    Kund_no_Mailing bit,
    Kund_Eigenschaft1_old varchar(10),
    kund_Eigenschaft2_old varchar(10),
    kund_Eigenschaft3_old varchar(10),
    kund_Eigenschaft4_old varchar(10),
    kund_Eigenschaft5_old varchar(10),
    kund_dat_Lastkauf datetime,
    kund_key_fili int,
    Kund_Notiz1 varchar(50),
    Kund_Notiz2 varchar(50),
    Kund_Notiz3 varchar(50),
    kund_kinder tinyint,
    kund_fibukonto varchar(20),
    kund_notiz4 varchar(50),
    kund_ist_mitarbeiter bit,
    kund_gwv_aktiv bit,
    kund_EmailKassenbon bit
);

CREATE TABLE dbo.aaus (
    aaus_mandant tinyint,
    aaus_key_agru int,
    aaus_key_aaus tinyint,
    aaus_farbe varchar(30),
    aaus_farbbez varchar(60),
    aaus_zis_farbe decimal(18, 4),
    aaus_zis_farbbez varchar(60),
    aaus_matr varchar(30),
    aaus_matrbez varchar(60),
    aaus_form varchar(30),
    aaus_formbez varchar(60),
    aaus_weite varchar(30),
    aaus_absa varchar(30),
    aaus_absabez varchar(60),
    aaus_sohle varchar(30),
    aaus_sohlebez varchar(60),
    aaus_futter varchar(30),
    aaus_futtbez varchar(60),
    aaus_schaftbez varchar(60),
    aaus_lianr varchar(30),
    aaus_bild_name varchar(255),
    aaus_anrverein varchar(30),
    aaus_katalognr varchar(30),
    aaus_lagernum decimal(18, 4),
    aaus_lagerplatz varchar(30),
    aaus_mime decimal(18, 4),
    aaus_sprengung decimal(18, 4),
    aaus_zis_fabr_art varchar(30),
    aaus_min_index tinyint,
    aaus_max_index tinyint,
    aaus_editor smallint,
    aaus_editdat datetime,
    aaus_war_eing_dat datetime,
    aaus_abschlag decimal(18, 4),
    aaus_lief_ausf varchar(30),
    aaus_vere_ausf varchar(30),
    aaus_herst_anr varchar(30),
    aaus_herst_ausf varchar(30),
    aaus_aktion int,
    aaus_Imp_Art varchar(30),
    aaus_GTIN varchar(20),
    aaus_OrderNr varchar(30),
    aaus_NOS_Aktiv bit,
    aaus_post_it datetime,
    aaus_NOS_Mindestmenge smallint,
    aaus_Anlagedatum datetime,
    aaus_eigenschaft1 varchar(30),
    aaus_eigenschaft2 varchar(30),
    aaus_OnlineArtikel bit,
    aaus_lief_farb_nr varchar(30),
    aaus_lief_modell_nr varchar(30),
    aaus_lief_Marke varchar(30),
    aaus_lieferbar_von datetime,
    aaus_lieferbar_bis datetime,
    aaus_lieferbar_gh_von datetime,
    aaus_lieferbar_gh_bis datetime,
    aaus_bestellbar_von datetime,
    aaus_bestellbar_bis datetime,
    aaus_bestellbar_gh_von datetime,
    aaus_bestellbar_gh_bis datetime,
    aaus_noos_nl bit,
    aaus_originalbild varchar(255),
    aaus_lianr_bereinigt varchar(30),
    aaus_OrderNr_bereinigt varchar(30)
);

CREATE TABLE dbo.absa (
    absa_mandant tinyint,
    absa_absa varchar(30),
    absa_zisgrp varchar(30),
    absa_bez varchar(60),
    absa_editor smallint,
    absa_editdat datetime
);

CREATE TABLE dbo.acod (
    acod_Aktionscode int,
    acod_Mandant tinyint,
    acod_bez varchar(60),
    acod_editor smallint,
    acod_editdat datetime
);

CREATE TABLE dbo.adre (
    adre_typ tinyint,
    adre_key_adre int,
    adre_ansart smallint,
    adre_mandant tinyint,
    adre_land varchar(3),
    adre_memo varchar(2000),
    adre_anrede varchar(30),
    adre_name1 varchar(60),
    adre_name2 varchar(60),
    adre_strasse varchar(60),
    adre_pofa varchar(30),
    adre_plz varchar(10),
    adre_plzpofa varchar(10),
    adre_ort varchar(60),
    adre_telefon varchar(30),
    adre_telefax varchar(30),
    adre_internet varchar(100),
    adre_email varchar(100),
    adre_editor smallint,
    adre_editdat datetime,
    adre_timestamp timestamp,
    adre_anre decimal(18, 4),
    adre_Titel varchar(30),
    adre_infix varchar(30),
    adre_pofa_ort varchar(60),
    adre_Hausnummer varchar(30),
    adre_Mobiltel varchar(30),
    adre_Initials varchar(30),
    adre_firma varchar(60),
    adre_kategorie tinyint,
    adre_firma2 varchar(60),
    adre_socialmedia1 varchar(100),
    adre_socialmedia2 varchar(100),
    adre_socialmedia3 varchar(100),
    adre_gln varchar(30)
);

CREATE TABLE dbo.aean (
    aean_mandant tinyint,
    aean_key_agru int,
    aean_key_aaus tinyint,
    aean_pos_ref tinyint,
    aean_Counter smallint,
    aean_ean13 varchar(20),
    aean_editdat datetime,
    aean_key_lief int,
    aean_originalgroesse varchar(30),
    aean_editdat_edi_ean datetime,
    aean_ean13_bereinigt varchar(20)
);

CREATE TABLE dbo.aebe (
    aebe_key_aebe tinyint,
    aebe_mandant tinyint,
    aebe_aebe varchar(30),
    aebe_bez varchar(60)
);

CREATE TABLE dbo.aeig (
    aeig_key_aeig int,
    aeig_mandant tinyint,
    aeig_key_aebe tinyint,
    aeig_aeig varchar(30),
    aeig_bez varchar(60),
    aeig_text varchar(2000)
);

CREATE TABLE dbo.aeik (
    aeik_mandant tinyint,
    aeik_key_aeik int,
    aeik_bezeichnung varchar(60),
    aeik_editor smallint,
    aeik_editdat datetime
);

CREATE TABLE dbo.aein (
    aein_kontext varchar(60),
    aein_key_aein varchar(30),
    aein_attribut varchar(60),
    aein_kategorie varchar(60),
    aein_spalten varchar(2000),
    aein_reihenfolge int,
    aein_bereich varchar(60),
    aein_istSichtbar bit,
    aein_typ varchar(30),
    aein_istPflichtfeld bit,
    aein_istEditierbar bit,
    aein_option smallint,
    aein_key_aeik int,
    aein_mandant tinyint,
    aein_editor smallint,
    aein_edidat datetime
);

CREATE TABLE dbo.aetg (
    aetg_mandant tinyint,
    aetg_key_agru int,
    aetg_key_aaus tinyint,
    aetg_pos_ref tinyint,
    aetg_groesse_us varchar(30),
    aetg_groesse_uk varchar(30),
    aetg_groesse_eu varchar(30),
    aetg_editor smallint,
    aetg_editdat datetime
);

CREATE TABLE dbo.aeza (
    aeza_key_aaus tinyint,
    aeza_key_agru int,
    aeza_mandant tinyint,
    aeza_key_aebe tinyint,
    aeza_key_aeig int,
    aeza_editor smallint,
    aeza_editdat datetime
);

CREATE TABLE dbo.ages (
    ages_mandant tinyint,
    ages_geschlecht int,
    ages_bez varchar(60),
    ages_editor smallint,
    ages_editdat datetime
);

CREATE TABLE dbo.agru (
    agru_edi_artikel bit,
    agru_manueller_artikel bit,
    agru_anr varchar(30),
    agru_key_lief int,
    agru_mandant tinyint,
    agru_key_agru int,
    agru_matchcode int,
    agru_bez varchar(60),
    agru_set varchar(30),
    agru_key_lief_gh int,
    agru_zis_lief decimal(18, 4),
    agru_erlebnis varchar(30),
    agru_warengrp varchar(30),
    agru_branche varchar(30),
    agru_limod varchar(30),
    agru_libez varchar(60),
    agru_liwarengrp varchar(30),
    agru_key_saison smallint,
    agru_saisbez varchar(60),
    agru_jzkz tinyint,
    agru_valuta int,
    agru_memo varchar(2000),
    agru_eti_text1 varchar(60),
    agru_eti_text2 varchar(60),
    agru_vpe1 decimal(18, 4),
    agru_vpe2 decimal(18, 4),
    agru_vpe3 decimal(18, 4),
    agru_vpe4 decimal(18, 4),
    agru_vpe5 decimal(18, 4),
    agru_vpe6 decimal(18, 4),
    agru_artkz tinyint,
    agru_gg varchar(30),
    agru_key_mwkz smallint,
    agru_gruppe varchar(30),
    agru_aktimerkmal varchar(30),
    agru_risiko varchar(30),
    agru_praemie varchar(30),
    agru_praedat datetime,
    agru_ursprungsland varchar(3),
    agru_bestart tinyint,
    agru_zis_warengrp varchar(30),
    agru_prospekt varchar(30),
    agru_aktion varchar(30),
    agru_modul varchar(30),
    agru_import_nr int,
    agru_editor smallint,
    agru_editdat datetime,
    agru_Anlagedatum datetime,
    agru_key_herst int,
    agru_deleditor smallint,
    agru_deldat datetime,
    agru_fkat varchar(30),
    agru_ferl varchar(30),
    agru_fhpt varchar(30),
    agru_funt varchar(30),
    agru_key_gebe tinyint,
    agru_ettyp varchar(30),
    agru_Trademark varchar(30),
    agru_Fedas varchar(30),
    agru_praemien_gruppe varchar(30),
    agru_bestart_gh tinyint,
    agru_orderprogramm tinyint,
    agru_schaufensterartikel bit,
    agru_key_lief_bevorzugt int
);

CREATE TABLE dbo.akep (
    akep_mandant tinyint,
    akep_key_akep int,
    akep_bis_vk decimal(18, 4),
    akep_rundung tinyint,
    akep_abzug decimal(18, 4),
    akep_editor smallint,
    akep_editdat datetime
);

CREATE TABLE dbo.akti (
    akti_aktion int,
    akti_mandant tinyint,
    akti_key_fili int,
    akti_bez varchar(60),
    akti_ab datetime,
    akti_bis datetime,
    akti_memo varchar(2000),
    akti_Aktionscode int,
    akti_ettyp varchar(30),
    akti_Status tinyint,
    akti_Where varchar(2000),
    akti_Filialen varchar(2000),
    akti_editor smallint,
    akti_editdat datetime,
    akti_Anlagedatum datetime,
    akti_Aendere_VKSoll bit,
    akti_seit_ArtAnlage bit,
    akti_Redu_Art tinyint,
    akti_Redu_Wert decimal(18, 4),
    akti_rund tinyint,
    akti_abzug decimal(18, 4),
    akti_BuchStatus tinyint,
    akti_artikel_ohne_bestand bit
);

CREATE TABLE dbo.akvk (
    akvk_mandant tinyint,
    akvk_key_akvk int,
    akvk_key_lief int,
    akvk_warengrp varchar(30),
    akvk_bis_ek decimal(18, 4),
    akvk_kalkulation decimal(18, 4),
    akvk_multiplikator decimal(18, 4),
    akvk_zugabe bit,
    akvk_editor smallint,
    akvk_editdat datetime,
    akvk_deldat datetime,
    akvk_deleditor smallint
);

CREATE TABLE dbo.akzu (
    akzu_mandant tinyint,
    akzu_key_akzu int,
    akzu_ab_vksoll decimal(18, 4),
    akzu_zugabewert decimal(18, 4),
    akzu_etikett varchar(30),
    akzu_editor smallint,
    akzu_editdat datetime
);

CREATE TABLE dbo.ambm (
    ambm_mandant tinyint,
    ambm_key_agru int,
    ambm_key_aaus tinyint,
    ambm_key_lief int,
    ambm_mindest_menge int,
    ambm_editor smallint,
    ambm_editdat datetime,
    ambm_anlagedatum datetime
);

CREATE TABLE dbo.amko (
    amko_mandant tinyint,
    amko_key_amko int,
    amko_kontext varchar(60),
    amko_eigenschaft varchar(60),
    amko_max decimal(18, 4),
    amko_min decimal(18, 4),
    amko_editor smallint,
    amko_editdat datetime
);

CREATE TABLE dbo.ampl (
    ampl_mandant tinyint,
    ampl_key_agru int,
    ampl_key_aaus tinyint,
    ampl_key_mapl int
);

CREATE TABLE dbo.anar (
    anar_bez varchar(60),
    anar_mandant tinyint,
    anar_ansart smallint,
    anar_aenderbar bit,
    anar_editor smallint,
    anar_editdat datetime,
    anar_kategorie tinyint
);

CREATE TABLE dbo.anla (
    anla_mandant tinyint,
    anla_key_anla int,
    anla_anla varchar(30),
    anla_bez varchar(60),
    anla_editor smallint,
    anla_editdat datetime
);

CREATE TABLE dbo.anre (
    anre_Kurz varchar(30),
    anre_Anre decimal(18, 4),
    anre_mandant tinyint,
    anre_Kopf varchar(60),
    anre_Brief varchar(60),
    anre_editor smallint,
    anre_Editdat datetime,
    anre_importtyp tinyint
);

CREATE TABLE dbo.arau (
    arau_mandant tinyint,
    arau_position tinyint,
    arau_key_gebe tinyint,
    arau_element tinyint,
    arau_spalte tinyint
);

CREATE TABLE dbo.arlt (
    arlt_mandant tinyint,
    arlt_key_agru int,
    arlt_key_aaus tinyint,
    arlt_differenz smallint
);

CREATE TABLE dbo.attr (
    attr_mandant tinyint,
    attr_key_agru int,
    attr_key_aaus tinyint,
    attr_matr_id varchar(30),
    attr_matr_bez varchar(60),
    attr_farb_id varchar(30),
    attr_farb_bez varchar(60),
    attr_farb_eas varchar(30),
    attr_herst_artnr varchar(30),
    attr_lief_artnr varchar(30),
    attr_katalog_bez varchar(60),
    attr_nos_faehig bit,
    attr_vland varchar(3),
    attr_wwsident varchar(30),
    attr_prospekt varchar(30),
    attr_eveinheit varchar(30),
    attr_oeas varchar(30),
    attr_editor smallint,
    attr_editdat datetime,
    attr_ofedas varchar(30),
    attr_weite_id varchar(30),
    attr_weite_bez varchar(60),
    attr_export_schuhe24 bit,
    attr_noei_eigenschaft varchar(60),
    attr_TLS bit,
    attr_oss bit,
    attr_bild_id decimal(18, 4),
    attr_geschlecht int,
    attr_zugabe bit,
    attr_zugabefaehig bit,
    attr_key_anla int,
    attr_key_brei int,
    attr_key_einl int,
    attr_key_hoch int,
    attr_key_ofar int,
    attr_key_okat int,
    attr_key_omat int,
    attr_key_tief int,
    attr_key_wass int,
    attr_prime bit,
    attr_ebay_plus bit,
    attr_schuhe_de bit,
    attr_zalando bit,
    attr_ebay bit,
    attr_amazon bit,
    attr_spartoo bit,
    attr_1_but bit,
    attr_real bit,
    attr_otto bit,
    attr_mirapodo bit,
    attr_hood bit,
    attr_klingel bit,
    attr_onlinefiliale bit,
    attr_ku13 bit,
    attr_pos bit,
    attr_vers_vers varchar(30),
    attr_tamaris bit,
    attr_check24 bit,
    attr_yatego bit,
    attr_export_shopfair24 bit,
    attr_wasserdicht bit,
    attr_wechselfussbett bit,
    attr_key_napl int,
    attr_key_nama int,
    attr_key_napr int,
    attr_key_nave int,
    attr_key_naen int,
    attr_key_stkz int,
    attr_key_kond int,
    attr_vedes_lieferantenanr varchar(100),
    attr_festpreis bit,
    attr_kein_etikett bit,
    attr_sortiert bit,
    attr_aboutyou bit,
    attr_legero bit,
    attr_gaxsys bit,
    attr_goertz bit,
    attr_look_of_the_week bit,
    attr_werbeartikel bit,
    attr_grosshandel bit,
    attr_vertriebsstatus varchar(30),
    attr_lieferzeit smallint,
    attr_bestand_demo smallint,
    attr_key_serv int,
    attr_werbemittel varchar(100),
    attr_masse varchar(100),
    attr_vedes bit,
    attr_dsl bit,
    attr_key_vart int,
    attr_ek_abwicklung varchar(30),
    attr_ohne_bestand bit,
    attr_kassen_service bit
);

CREATE TABLE dbo.aube (
    aube_key_berechtigung varchar(30),
    aube_key_bero int,
    aube_mandant tinyint,
    aube_editor smallint,
    aube_edidat datetime
);

CREATE TABLE dbo.aukt (
    aukt_mandant tinyint,
    aukt_key_aukt int,
    aukt_Konto int,
    aukt_bez varchar(60),
    aukt_Summierung bit,
    aukt_editor smallint,
    aukt_Editdat datetime,
    aukt_Key_Mwkz smallint
);

CREATE TABLE dbo.lief (
    lief_mandant tinyint,
    lief_key_lief int,
    lief_kurz varchar(30),
    lief_lief decimal(18, 4),
    lief_ilnummer varchar(30),
    lief_waer varchar(10),
    lief_mbw decimal(18, 4),
    lief_deldat datetime,
    lief_retouren_konditionen varchar(60),
    lief_mit_vertrauenslimit bit,
    lief_land varchar(3),
    lief_spr varchar(3),
    lief_verein varchar(6),
    lief_konz decimal(10, 0),
    lief_memo varchar(2000),
    lief_mime decimal(18, 4),
    lief_miwe decimal(18, 4),
    lief_vpe1 decimal(18, 4),
    lief_vpe2 decimal(18, 4),
    lief_vpe3 decimal(18, 4),
    lief_vpe4 decimal(18, 4),
    lief_vpe5 decimal(18, 4),
    lief_vpe6 decimal(18, 4),
    lief_kunr varchar(20),
    lief_ust_ident varchar(20),
    lief_aufs decimal(18, 4),
    lief_retz bit,
    lief_risiko varchar(3),
    lief_lbed varchar(6),
    lief_zbed varchar(6),
    lief_passwort varchar(30),
    lief_liefver_nr decimal(10, 0),
    lief_liefzis_nr varchar(20),
    lief_editor smallint,
    lief_editdat datetime,
    lief_direktliefer bit,
    lief_Anlagedatum datetime,
    lief_deleditor smallint,
    lief_praemie varchar(3),
    lief_praedat datetime,
    lief_Panel_offen_Datum_ab datetime,
    lief_Panel_offen_Datum_bis datetime,
    lief_EDI_Artikelanlage bit,
    lief_edi_bemerkungsfeld tinyint,
    lief_edi_teilnahme bit,
    lief_edi_modbest_tausch bit,
    lief_edi_transferart tinyint,
    lief_edi_server1 varchar(100),
    lief_edi_server2 varchar(100),
    lief_edi_login varchar(50),
    lief_edi_password_private varchar(255),
    lief_edi_password_public varchar(255),
    lief_edi_format varchar(20),
    lief_edi_pfad_order varchar(255),
    lief_edi_pfad_kataloge varchar(255),
    lief_edi_pfad_bilder varchar(255),
    lief_Valuta int,
    lief_farbe_uebernehmen tinyint,
    lief_edi_keine_zuordnung varchar(255),
    lief_EDEM_Abse decimal(18, 4),
    lief_EDEM_Empf decimal(18, 4),
    lief_gh bit,
    lief_trademark varchar(4),
    lief_rechkontrol_aktiv bit,
    lief_vertrauenslimit decimal(18, 4),
    lief_ansart_retoure smallint,
    lief_retouren_filialweise bit,
    lief_retouren_mwst smallint,
    lief_key_lief_bevorzugt int,
    lief_ek_abwicklung varchar(20),
    lief_edi_abrufart bit,
    lief_key_mkto_versand int,
    lief_key_mkto_abruf int
);

CREATE TABLE dbo.mebe (
    mebe_mandant tinyint,
    mebe_key_aeik int,
    mebe_key_bero int,
    mebe_editor smallint,
    mebe_editdat datetime
);

CREATE TABLE dbo.gebe (
    gebe_key_gebe tinyint,
    gebe_mandant tinyint,
    gebe_Fedas bit,
    gebe_len_wgru tinyint,
    gebe_Bez varchar(30),
    gebe_editor smallint,
    gebe_editdat datetime
);

CREATE TABLE dbo.grps (
    grps_mandant tinyint,
    grps_gg varchar(10),
    grps_pos_ref tinyint,
    grps_int_pos tinyint,
    grps_groesse varchar(10),
    grps_druck varchar(10),
    grps_editor smallint,
    grps_editdat datetime,
    grps_originalgroesse varchar(10)
);

CREATE TABLE dbo.kass (
    kass_kasse tinyint,
    kass_mandant tinyint,
    kass_key_fili int,
    kass_bez varchar(30),
    kass_typ tinyint,
    kass_Adresse varchar(100),
    kass_editor smallint,
    kass_editdat datetime,
    kass_bildexport bit,
    kass_Remote_Update varchar(255),
    kass_Remote_Transfer varchar(255),
    kass_Remote_Lokal varchar(255),
    kass_aktiv bit,
    kass_Schnittstelle tinyint,
    kass_Etikettendruck bit,
    kass_atpc_nummer int,
    kass_zip_aktiv bit,
    kass_ausgabekonten bit,
    kass_TermID smallint,
    kass_EcCash bit,
    kass_version_export varchar(20),
    kass_version_import varchar(20),
    kass_version_kasse varchar(20),
    kass_retouren bit,
    kass_export_einstellungen bit
);

CREATE TABLE dbo.send (
    send_mandant tinyint,
    send_key_fili int,
    send_kasse tinyint
);

CREATE TABLE dbo.kast (
    kast_mandant tinyint,
    kast_key_fili int,
    kast_kasse tinyint
);

CREATE TABLE dbo.abes (
    abes_mandant tinyint,
    abes_m_transfer decimal(18, 4),
    abes_key_agru int,
    abes_key_aaus tinyint,
    abes_pos_ref tinyint,
    abes_key_fili int,
    abes_m_bestand decimal(18, 4),
    abes_m_dispo decimal(18, 4),
    abes_m_verkauft decimal(18, 4),
    abes_m_leihgabe decimal(18, 4),
    abes_Max_Best decimal(18, 4),
    abes_m_reserviert decimal(18, 4)
);

CREATE TABLE dbo.hoch (
    hoch_mandant tinyint,
    hoch_key_hoch int,
    hoch_hoch varchar(6),
    hoch_bez varchar(30),
    hoch_editor smallint,
    hoch_editdat datetime
);

CREATE TABLE dbo.isvr (
    isvr_servername varchar(128),
    isvr_haendlerid varchar(20),
    isvr_datenbankname varchar(128)
);

CREATE TABLE dbo.jobs (
    jobs_lfdnr int,
    Jobs_formular varchar(50),
    jobs_mandant tinyint,
    jobs_parameter varchar(4000),
    jobs_startdatum datetime,
    jobs_status tinyint,
    jobs_anlagedatum datetime,
    jobs_editor smallint,
    jobs_editdat datetime
);

CREATE TABLE dbo.jzkz (
    jzkz_mandant tinyint,
    jzkz_jzkz tinyint,
    jzkz_bez varchar(30),
    jzkz_editor smallint,
    jzkz_editdat datetime
);

CREATE TABLE dbo.kdat (
    kdat_mandant tinyint,
    kdat_key_kdat int,
    kdat_gruppe varchar(30),
    kdat_bez varchar(30),
    kdat_editor smallint,
    kdat_editdat datetime
);

CREATE TABLE dbo.kdte (
    kdte_mandant tinyint,
    kdte_key_kdte int,
    kdte_bez varchar(30),
    kdte_editor smallint,
    kdte_editdat datetime
);

CREATE TABLE dbo.kdza (
    kdza_mandant tinyint,
    kdza_key_kund int,
    kdza_key_kdat int,
    kdza_editor smallint,
    kdza_editdat datetime
);

CREATE TABLE dbo.kdzk (
    kdzk_mandant tinyint,
    kdzk_key_kdzk int,
    kdzk_typ int,
    kdzk_key_kund int,
    kdzk_editor smallint,
    kdzk_editdat datetime
);

CREATE TABLE dbo.kdzt (
    kdzt_mandant tinyint,
    kdzt_key_kund int,
    kdzt_key_kdte int,
    kdzt_key_kdzt int,
    kdzt_text varchar(255),
    kdzt_editor smallint,
    kdzt_editdat datetime
);

CREATE TABLE dbo.kond (
    kond_mandant tinyint,
    kond_key_kond int,
    kond_kond varchar(6),
    kond_bez varchar(30),
    kond_rabatt decimal(5, 2),
    kond_editor smallint,
    kond_editdat datetime
);

CREATE TABLE dbo.krka (
    krka_kartentyp varchar(3),
    krka_mandant tinyint,
    krka_bez varchar(30),
    krka_provsatz decimal(5, 2),
    krka_editor smallint,
    krka_editdat datetime
);

CREATE TABLE dbo.kube (
    kube_Kube decimal(10, 0),
    kube_StatusKE tinyint,
    kube_mandant tinyint,
    kube_Bez varchar(30),
    kube_editor smallint,
    kube_Editdat datetime
);

CREATE TABLE dbo.kudu (
    kudu_mandant tinyint,
    kudu_alter_key_kund int,
    kudu_neuer_key_kund int,
    kudu_editor smallint,
    kudu_editdat datetime
);

CREATE TABLE dbo.kurs (
    kurs_mandant tinyint,
    kurs_waervon varchar(3),
    kurs_waerin varchar(3),
    kurs_kursart tinyint,
    kurs_abdatum datetime,
    kurs_bisdatum datetime,
    kurs_kurs decimal(18, 6),
    kurs_editor smallint,
    kurs_editdat datetime
);

CREATE TABLE dbo.sais (
    sais_mandant tinyint,
    sais_key_saison smallint,
    sais_jzkz tinyint,
    sais_von datetime,
    sais_bis datetime,
    sais_saison tinyint,
    sais_bez varchar(30),
    sais_aktiv bit,
    sais_praemie varchar(1),
    sais_praedat datetime,
    sais_editor smallint,
    sais_editdat datetime
);

CREATE TABLE dbo.lage (
    lage_mandant tinyint,
    lage_lagerplatz varchar(10),
    lage_bez varchar(30),
    lage_editor smallint,
    lage_editdat datetime
);

CREATE TABLE dbo.liso (
    liso_land_bez varchar(50),
    liso_iso_code_2 varchar(2),
    liso_iso_code_3 varchar(3),
    liso_EU bit
);

CREATE TABLE dbo.lize (
    lize_mandant tinyint,
    lize_anzahl_filialen tinyint,
    lize_anzahl_kassen tinyint,
    lize_lizenzierte_module varchar(255)
);

CREATE TABLE dbo.lkor (
    lkor_Nummer int IDENTITY(1, 1),
    lkor_mandant tinyint,
    lkor_Referenz varchar(30),
    lkor_Menge decimal(18, 4),
    lkor_Punkte int,
    lkor_Punkte_unger decimal(18, 4),
    lkor_Buchart tinyint,
    lkor_Budat datetime,
    lkor_Check_Nummer int,
    lkor_lexp int,
    lkor_VK_Wert decimal(18, 4),
    lkor_ausz_unger decimal(18, 4),
    lkor_ausz decimal(18, 4),
    lkor_key_kund int,
    lkor_key_fili int,
    lkor_editor smallint,
    lkor_Editdat datetime
);

CREATE TABLE dbo.lfkn (
    lfkn_mandant tinyint,
    lfkn_key_lief int,
    lfkn_key_fili int,
    lfkn_kundennummer varchar(30),
    lfkn_editor smallint,
    lfkn_editdat datetime,
    lfkn_anlagedatum datetime
);

CREATE TABLE dbo.mand (
    mand_mandant tinyint,
    mand_kurz varchar(30),
    mand_gebe tinyint
);

CREATE TABLE dbo.mans (
    mans_mandant tinyint,
    mans_aufs decimal(18, 4),
    mans_ettyp varchar(10),
    mans_land varchar(3),
    mans_spr varchar(3),
    mans_verein varchar(3),
    mans_mitg varchar(20),
    mans_kdwinwa varchar(20),
    mans_ust_ident varchar(20),
    mans_memo varchar(max),
    mans_hauswaer varchar(3),
    mans_waer2 varchar(3),
    mans_editor smallint,
    mans_editdat datetime,
    mans_ilnummer varchar(13),
    mans_brief_sitz varchar(60),
    mans_brief_amtsgericht varchar(60),
    mans_brief_hr_nummer varchar(30),
    mans_brief_geschf varchar(100),
    mans_key_mans int,
    mans_brief_banknr int,
    mans_brief_ansart smallint,
    mans_brief_swiftadresse varchar(30),
    mans_brief_firmenlogo varchar(255),
    mans_Steuernummer varchar(30),
    mans_Betriebsfa varchar(60),
    mans_Panel_Datum_ab datetime,
    mans_Panel_Datum_bis datetime,
    mans_Ende_Geschaeftsjahr varchar(5),
    mans_VertriebskundenNr varchar(20),
    mans_deco_concernid decimal(18, 0),
    mans_edi_kundennr varchar(20),
    mans_ansart_retoure smallint,
    mans_gwv_betrag decimal(18, 2),
    mans_gwv_rabatt_prozent decimal(5, 2),
    mans_gwv_rabatt_reduziert_prozent decimal(5, 2),
    mans_gwv_redgru varchar(3)
);

CREATE TABLE dbo.mapl (
    mapl_mandant tinyint,
    mapl_key_mapl int,
    mapl_bezeichnung varchar(60),
    mapl_default_aktiv bit
);

CREATE TABLE dbo.matr (
    matr_mandant tinyint,
    matr_matr varchar(3),
    matr_bez varchar(30),
    matr_editor smallint,
    matr_editdat datetime
);

CREATE TABLE dbo.naen (
    naen_mandant tinyint,
    naen_key_naen int,
    naen_naen varchar(6),
    naen_bez varchar(60),
    naen_editor smallint,
    naen_editdat datetime
);

CREATE TABLE dbo.nama (
    nama_mandant tinyint,
    nama_key_nama int,
    nama_nama varchar(6),
    nama_bez varchar(60),
    nama_editor smallint,
    nama_editdat datetime
);

CREATE TABLE dbo.napl (
    napl_mandant tinyint,
    napl_key_napl int,
    napl_napl varchar(6),
    napl_bez varchar(60),
    napl_editor smallint,
    napl_editdat datetime
);

CREATE TABLE dbo.napr (
    napr_mandant tinyint,
    napr_key_napr int,
    napr_napr varchar(6),
    napr_bez varchar(60),
    napr_editor smallint,
    napr_editdat datetime
);

CREATE TABLE dbo.nave (
    nave_mandant tinyint,
    nave_key_nave int,
    nave_nave varchar(6),
    nave_bez varchar(60),
    nave_editor smallint,
    nave_editdat datetime
);

CREATE TABLE dbo.ofar (
    ofar_mandant tinyint,
    ofar_key_ofar int,
    ofar_ofar varchar(6),
    ofar_bez varchar(60),
    ofar_editor smallint,
    ofar_editdat datetime
);

CREATE TABLE dbo.okat (
    okat_mandant tinyint,
    okat_key_okat int,
    okat_okat varchar(6),
    okat_bez varchar(60),
    okat_editor smallint,
    okat_editdat datetime
);

CREATE TABLE dbo.omat (
    omat_mandant tinyint,
    omat_key_omat int,
    omat_omat varchar(6),
    omat_bez varchar(60),
    omat_editor smallint,
    omat_editdat datetime
);

CREATE TABLE dbo.noei (
    noei_mandant tinyint,
    noei_eigenschaft varchar(3),
    noei_bez varchar(30),
    noei_editor smallint,
    noei_editdat datetime
);

CREATE TABLE dbo.prak (
    prak_key_prak int,
    prak_Bez varchar(50),
    prak_editor smallint,
    prak_editdat datetime
);

CREATE TABLE dbo.prap (
    prap_key_prak int,
    prap_posnr tinyint,
    prap_bez varchar(50),
    prap_rabatt decimal(5, 2),
    prap_additiv bit,
    prap_aktiv bit
);

CREATE TABLE dbo.rabf (
    rabf_posnr tinyint,
    rabf_typ varchar(1),
    rabf_key_aaus tinyint,
    rabf_key_rabk int,
    rabf_mandant tinyint,
    rabf_aktiv bit,
    rabf_bez varchar(50),
    rabf_rabatt decimal(5, 2),
    rabf_additiv bit
);

CREATE TABLE dbo.rabk (
    rabk_typ varchar(1),
    rabk_key_aaus tinyint,
    rabk_key_rabk int,
    rabk_mandant tinyint
);

CREATE TABLE dbo.rabm (
    rabm_posnr tinyint,
    rabm_typ varchar(1),
    rabm_key_aaus tinyint,
    rabm_key_rabk int,
    rabm_mandant tinyint,
    rabm_aktiv bit,
    rabm_abmenge decimal(18, 4),
    rabm_rabatt decimal(5, 2)
);

CREATE TABLE dbo.redu (
    redu_mandant tinyint,
    redu_redgru varchar(3),
    redu_bez varchar(30),
    redu_editor smallint,
    redu_editdat datetime
);

CREATE TABLE dbo.reer (
    reer_mandant tinyint,
    reer_reer varchar(3),
    reer_bez varchar(30),
    reer_memo varchar(max),
    reer_editor smallint,
    reer_editdat datetime
);

CREATE TABLE dbo.refn (
    refn_mandant tinyint,
    refn_typ smallint,
    refn_schluessel varchar(50),
    refn_lfd_nummer int
);

CREATE TABLE dbo.rekl (
    rekl_mandant tinyint,
    rekl_reklgru varchar(3),
    rekl_bez varchar(30),
    rekl_memo varchar(max),
    rekl_editor smallint,
    rekl_editdat datetime,
    rekl_Typ varchar(1)
);

CREATE TABLE dbo.rela (
    rela_mandant tinyint,
    rela_rela varchar(3),
    rela_editor smallint,
    rela_bez varchar(30),
    rela_editdat datetime
);

CREATE TABLE dbo.rema (
    rema_mandant tinyint,
    rema_rema varchar(3),
    rema_bez varchar(30),
    rema_memo varchar(max),
    rema_editor smallint,
    rema_editdat datetime
);

CREATE TABLE dbo.reva (
    reva_mandant tinyint,
    reva_reva varchar(3),
    reva_bez varchar(30),
    reva_revk decimal(18, 2),
    reva_key_mwkz smallint,
    reva_editor smallint,
    reva_editdat datetime
);

CREATE TABLE dbo.djbv (
    djbv_mandant tinyint,
    djbv_key_djbv int,
    djbv_userid smallint,
    djbv_status tinyint,
    djbv_eing_filterkriterien varchar(max),
    djbv_ausg_filterkriterien varchar(max),
    djbv_parameter varchar(max),
    djbv_herkunft varchar(50),
    djbv_report_typ varchar(50),
    djbv_report_dateiname varchar(255),
    djbv_preview_dateiname varchar(255),
    djbv_anlagedatum datetime,
    djbv_meldung varchar(max)
);

CREATE TABLE dbo.scri (
    scri_nummer int,
    scri_name varchar(50),
    scri_script varchar(max),
    scri_mandant tinyint,
    scri_autoscript bit,
    scri_frequenz tinyint,
    scri_wochentag tinyint,
    scri_letzteausfuehrung datetime,
    scri_edem_edem decimal(18, 4),
    scri_ergebnis_mit_kopf bit,
    scri_csvdateiname_mit_datum bit
);

CREATE TABLE dbo.shfv (
    shfv_Art tinyint,
    shfv_Rang smallint,
    shfv_key_fili int,
    shfv_key_shop smallint,
    shfv_mandant tinyint,
    shfv_editor smallint,
    shfv_Editdat datetime
);

CREATE TABLE dbo.shop (
    shop_Key_shop smallint,
    shop_mandant tinyint,
    shop_shop smallint,
    shop_bez varchar(30),
    shop_shar smallint,
    shop_key_fili int,
    shop_reva varchar(3),
    shop_Lieferzeit varchar(50),
    shop_edem decimal(18, 4),
    shop_Periode_Option tinyint,
    shop_Periode_Art tinyint,
    shop_Periode smallint,
    shop_WinWa_Bild tinyint,
    shop_Bild_Count tinyint,
    shop_FV bit,
    shop_oa_webtoagru bit,
    shop_oa_agrutoweb bit,
    shop_editor smallint,
    shop_Editdat datetime,
    shop_vkosten decimal(18, 4),
    shop_vkostenfrei_ab decimal(18, 4),
    shop_letzter_export datetime,
    shop_letzter_vollst_export datetime,
    shop_bestand_minus tinyint,
    shop_export_firma varchar(50),
    shop_filialpreise bit,
    shop_alle_eans bit,
    shop_gesamtbestand_minus tinyint,
    shop_gesamtbestand_markplatz_minus tinyint,
    shop_Kundensuche smallint,
    shop_umsatzverbuchung smallint
);

CREATE TABLE dbo.sohl (
    sohl_mandant tinyint,
    sohl_sohle varchar(3),
    sohl_bez varchar(30),
    sohl_editor smallint,
    sohl_editdat datetime
);

CREATE TABLE dbo.sped (
    sped_mandant tinyint,
    sped_key_sped int,
    sped_kuerzel varchar(10),
    sped_editor smallint,
    sped_editdat datetime
);

CREATE TABLE dbo.stand (
    stand_bez varchar(100),
    stand_control varchar(100),
    stand_editor smallint,
    stand_mandant tinyint,
    stand_wert varchar(max)
);

CREATE TABLE dbo.stkz (
    stkz_mandant tinyint,
    stkz_key_stkz int,
    stkz_stkz varchar(3),
    stkz_bez varchar(30),
    stkz_editor smallint,
    stkz_editdat datetime
);

CREATE TABLE dbo.sybe (
    sybe_key_berechtigung varchar(50),
    sybe_key_bero int,
    sybe_mandant tinyint,
    sybe_art tinyint,
    sybe_editor smallint,
    sybe_edidat datetime
);

CREATE TABLE dbo.task (
    task_mandant tinyint,
    task_vorgang smallint,
    task_vorgang_name varchar(50),
    task_aktiv bit,
    task_editor smallint,
    task_editdat datetime,
    task_wiederholen bit,
    task_reihenfolge smallint,
    task_letzteausfuehrung datetime
);

CREATE TABLE dbo.tief (
    tief_mandant tinyint,
    tief_key_tief int,
    tief_tief varchar(3),
    tief_bez varchar(30),
    tief_editor smallint,
    tief_editdat datetime
);

CREATE TABLE dbo.trbe (
    trbe_T_BKOR_Nummer int,
    trbe_key_fili_an int,
    trbe_key_fili_von int,
    trbe_pos_ref tinyint,
    trbe_key_aaus tinyint,
    trbe_mandant tinyint,
    trbe_key_agru int,
    trbe_B_BKOR_Nummer int,
    trbe_Menge decimal(18, 4),
    trbe_Buchdatum datetime,
    trbe_Referenz varchar(50)
);

CREATE TABLE dbo.trmk (
    trmk_Trademark varchar(4),
    trmk_Mandant tinyint,
    trmk_Bez varchar(30),
    trmk_editor smallint,
    trmk_editdat datetime
);

CREATE TABLE dbo.usvr (
    usvr_login varchar(50),
    usvr_passwort varchar(50),
    usvr_haendlerid varchar(50),
    usvr_domainlogin varchar(100)
);

CREATE TABLE dbo.vart (
    vart_mandant tinyint,
    vart_key_vart int,
    vart_vart varchar(3),
    vart_bez varchar(30),
    vart_editor smallint,
    vart_editdat datetime
);

CREATE TABLE dbo.vers (
    vers_mandant tinyint,
    vers_vers varchar(3),
    vers_bez varchar(30),
    vers_editor smallint,
    vers_editdat datetime
);

CREATE TABLE dbo.versionipos (
    versionipos_hauptversion smallint,
    versionipos_unterversion smallint,
    versionipos_revision smallint,
    versionipos_editor smallint,
    versionipos_editdat datetime,
    versionipos_versionsdatum datetime
);

CREATE TABLE dbo.versionDBIPOS (
    versiondbipos_Hauptversion smallint,
    versiondbipos_Unterversion smallint,
    versiondbipos_Buildnummer smallint,
    versiondbipos_Revision smallint,
    versiondbipos_date datetime
);

CREATE TABLE dbo.vert (
    vert_mandant tinyint,
    vert_key_vert int,
    vert_vert int,
    vert_bez varchar(30),
    vert_filialen varchar(max),
    vert_filialkeys varchar(max),
    vert_editor smallint,
    vert_editdat datetime,
    vert_manuelle_eingabe bit
);

CREATE TABLE dbo.wass (
    wass_mandant tinyint,
    wass_key_wass int,
    wass_wass varchar(3),
    wass_bez varchar(30),
    wass_editor smallint,
    wass_editdat datetime
);

CREATE TABLE dbo.weit (
    weit_mandant tinyint,
    weit_weite varchar(3),
    weit_bez varchar(30),
    weit_editor smallint,
    weit_editdat datetime
);

CREATE TABLE dbo.zaar (
    zaar_zahlungsart tinyint,
    zaar_mandant tinyint,
    zaar_bez varchar(30),
    zaar_beleg tinyint,
    zaar_reihenfolge tinyint,
    zaar_aktiv bit,
    zaar_editor smallint,
    zaar_editdat datetime
);

CREATE TABLE dbo.shar (
    shar_shar smallint,
    shar_Bez varchar(30),
    shar_Format varchar(30)
);

CREATE TABLE dbo.edem (
    edem_mandant tinyint,
    edem_edem decimal(18, 4),
    edem_bez varchar(30),
    edem_ExpImp tinyint
);

CREATE TABLE dbo.lsbp (
    lsbp_mandant tinyint,
    lsbp_bkor_nummer int
);

CREATE TABLE dbo.bpag (
    bpag_mandant tinyint,
    bpag_bestnr int,
    bpag_lfd_nr smallint,
    bpag_key_agru int,
    bpag_key_aaus tinyint,
    bpag_pos_ref tinyint,
    bpag_key_fili int,
    bpag_menge decimal(18, 4),
    bpag_eing_menge decimal(18, 4),
    bpag_liefzeit datetime,
    bpag_statusWE tinyint,
    bpag_editdat datetime,
    bpag_ek decimal(18, 4),
    bpag_vk_soll_brutto decimal(18, 4)
);

CREATE TABLE dbo.bpar (
    bpar_mandant tinyint,
    bpar_bestnr int,
    bpar_lfd_nr smallint,
    bpar_key_agru int,
    bpar_key_aaus tinyint
);

CREATE TABLE dbo.bkop (
    bkop_mandant tinyint,
    bkop_bestnr int,
    bkop_Auftragsnr varchar(20),
    bkop_Auftrag_Lief varchar(20),
    bkop_key_lief int,
    bkop_memo varchar(4000),
    bkop_beig varchar(6),
    bkop_editdat datetime,
    bkop_vk_update bit,
    bkop_key_fili_Lieferort int,
    bkop_key_vert int,
    bkop_key_saison smallint,
    bkop_filialauftrag bit,
    bkop_vorl_auftrag bit,
    bkop_statusWE tinyint
);

CREATE TABLE dbo.webe (
    webe_mandant tinyint,
    webe_bestnr int
);

CREATE TABLE dbo.wpag (
    wpag_mandant tinyint,
    wpag_key_wpag int,
    wpag_key_wkop int,
    wpag_key_wpar int,
    wpag_bestnr int,
    wpag_lfd_nr smallint,
    wpag_pos_ref tinyint,
    wpag_key_fili int,
    wpag_menge int,
    wpag_editdat datetime
);

CREATE TABLE dbo.wkop (
    wkop_mandant tinyint,
    wkop_key_wkop int,
    wkop_Lieferschein_Lief varchar(20)
);

CREATE TABLE dbo.wpar (
    wpar_mandant tinyint,
    wpar_key_wpar int,
    wpar_key_wkop int,
    wpar_key_agru int,
    wpar_key_aaus tinyint
);

CREATE TABLE dbo.inst (
    inst_mandant tinyint,
    inst_key_inst int,
    inst_stichtag datetime,
    inst_anlagedatum datetime,
    inst_status tinyint
);

CREATE TABLE dbo.fiag (
    fiag_mandant tinyint,
    fiag_fiagr varchar(10),
    fiag_kurz varchar(60),
    fiag_ztlg_key_fili int
);

CREATE TABLE dbo.figr (
    figr_mandant tinyint,
    figr_figr varchar(10),
    figr_kurz varchar(60)
);

CREATE TABLE dbo.lein (
    lein_mandant tinyint,
    lein_key_lief int,
    lein_manuelle_artikelanlage bit
);

CREATE TABLE dbo.raba (
    raba_mandant tinyint,
    raba_art smallint,
    raba_bez varchar(60)
);

CREATE TABLE dbo.tbst (
    tbst_key_tbst int,
    tbst_schluessel varchar(10),
    tbst_kuerzel varchar(10),
    tbst_bezeichnung varchar(60),
    tbst_kategorie varchar(10),
    tbst_kennzeichen bit
);

CREATE TABLE dbo.etgr (
    etgr_mandant tinyint,
    etgr_key_etgr int IDENTITY(1, 1),
    etgr_kategorie varchar(10),
    etgr_bez varchar(60),
    etgr_lfdnr tinyint,
    etgr_groesse varchar(10),
    etgr_editor smallint,
    etgr_editdat datetime
);

CREATE TABLE dbo.mkto (
    mkto_mandant tinyint,
    mkto_key_mkto int,
    mkto_mkto varchar(10),
    mkto_bez varchar(60),
    mkto_name varchar(60),
    mkto_mailserververbindungsart tinyint,
    mkto_adresse varchar(500),
    mkto_server varchar(100),
    mkto_port int,
    mkto_login varchar(500),
    mkto_passwort varchar(500),
    mkto_client_id varchar(500),
    mkto_ssl_tls tinyint,
    mkto_loeschen bit,
    mkto_format varchar(30),
    mkto_editor smallint,
    mkto_editdat datetime,
    mkto_empfaenger varchar(500),
    mkto_kopie_adresse varchar(500),
    mkto_token varchar(max),
    mkto_token_ablaufdatum datetime,
    mkto_session_max_email int
);

CREATE TABLE dbo.dsvr (
    dsvr_mandant tinyint,
    dsvr_rechnername varchar(60),
    dsvr_typ tinyint,
    dsvr_direktdruck bit
);

CREATE TABLE dbo.dsvb (
    dsvb_mandant tinyint,
    dsvb_rechnername varchar(60),
    dsvb_alias varchar(60)
);

CREATE TABLE dbo.rvwb (
    rvwb_editor smallint
);

CREATE TABLE dbo.aind (
    aind_mandant tinyint,
    aind_key_agru int,
    aind_key_aaus tinyint,
    aind_pos_ref tinyint,
    aind_stueckid varchar(30)
);

CREATE TABLE dbo.bkor (
    bkor_mandant tinyint,
    bkor_key_agru int,
    bkor_key_aaus tinyint,
    bkor_key_fili int,
    bkor_key_saison_agru smallint,
    bkor_budat datetime,
    bkor_buchart smallint,
    bkor_bestandsart varchar(1),
    bkor_menge int,
    bkor_ek_brutto decimal(18, 4),
    bkor_ek_netto decimal(18, 4),
    bkor_ek_kosten decimal(18, 4),
    bkor_vk_auswert_brutto decimal(18, 4),
    bkor_vk_auswert_netto decimal(18, 4),
    bkor_vk_soll_charge_brutto decimal(18, 4),
    bkor_vk_soll_charge_netto decimal(18, 4),
    bkor_vk_akt_brutto decimal(18, 4),
    bkor_vk_akt_netto decimal(18, 4),
    bkor_vk_ist_brutto decimal(18, 4),
    bkor_vk_ist_netto decimal(18, 4),
    bkor_vk_reduzierung decimal(18, 4),
    bkor_vk_reduzierung_netto decimal(18, 4),
    bkor_kalkverlust_brutto decimal(18, 4),
    bkor_kalkverlust_netto decimal(18, 4),
    bkor_redu_kz tinyint,
    bkor_kalkverlust_kz tinyint,
    bkor_key_fili2 int
);

CREATE TABLE dbo.diku (
    diku_mandant tinyint,
    diku_key_diku int,
    diku_bestnr int,
    diku_key_agru int,
    diku_key_aaus tinyint,
    diku_pos_ref tinyint,
    diku_key_kund int,
    diku_ansart smallint,
    diku_key_kdap int,
    diku_Menge int,
    diku_Bemerkung varchar(255),
    diku_lfdnr smallint,
    diku_key_fili int,
    diku_anlagedatum datetime,
    diku_editdat datetime,
    diku_editor smallint
);

CREATE TABLE dbo.easy (
    easy_key_easy int,
    easy_bezeichnung varchar(60),
    easy_warengrp varchar(10),
    anteil_standardware_prozent smallint,
    bestand_aenderung_prozent smallint,
    vororder_limit_prozent smallint,
    sortiment_groesse smallint,
    easy_mandant tinyint,
    easy_editor smallint,
    easy_editdat datetime
);

CREATE TABLE dbo.fein (
    fein_mandant tinyint,
    fein_key_fein varchar(60),
    fein_kategorie varchar(60),
    fein_reihenfolge int,
    fein_controltyp varchar(60),
    fein_datentyp varchar(30),
    fein_aktiv bit,
    fein_operator varchar(30),
    fein_resourcekey varchar(100),
    fein_editor smallint,
    fein_editdat datetime,
    fein_listentyp varchar(30)
);

CREATE TABLE dbo.kgwv (
    kgwv_mandant tinyint,
    kgwv_key_kund int,
    kgwv_jahr smallint,
    kgwv_wert decimal(18, 2)
);

CREATE TABLE dbo.awal (
    awal_mandant tinyint,
    awal_key_kund int,
    awal_offen decimal(18, 4),
    awal_menge_offen decimal(18, 4),
    awal_key_fili int,
    awal_menge int
);

CREATE TABLE dbo.nosl (
    nosl_mandant tinyint,
    nosl_key_lief int,
    nosl_key_agru int,
    nosl_key_aaus tinyint
);

CREATE TABLE dbo.nose (
    nose_mandant tinyint,
    nose_key_lief int
);

CREATE TABLE dbo.arek (
    arek_mandant tinyint,
    arek_key_agru int,
    arek_key_aaus tinyint,
    arek_pos_ref tinyint,
    arek_ab datetime,
    arek_netto decimal(18, 4)
);

CREATE TABLE dbo.arvk (
    arvk_mandant tinyint,
    arvk_key_agru int,
    arvk_key_aaus tinyint,
    arvk_pos_ref tinyint,
    arvk_key_fili int,
    arvk_ab datetime,
    arvk_vk_akt decimal(18, 4)
);

CREATE TABLE dbo.kabp (
    kabp_mandant tinyint,
    kabp_key_fili int,
    kabp_kasse tinyint,
    kabp_bonnr int,
    kabp_bonpos int,
    kabp_anr varchar(30),
    kabp_bezeichnung varchar(60),
    kabp_menge int,
    kabp_vkist_gesamt decimal(18, 4),
    kabp_editdat datetime,
    kabp_key_kast int,
    kabp_key_agru int
);

CREATE TABLE dbo.reql (
    reql_mandant tinyint
);

CREATE TABLE dbo.impr (
    impr_mandant tinyint,
    impr_impexp_nr int,
    impr_fehler_nr int,
    impr_datum datetime,
    impr_status varchar(50),
    impr_typ tinyint,
    impr_key_fili int,
    impr_kasse tinyint,
    impr_tabelle varchar(10),
    impr_key_table varchar(100),
    impr_memo text
);

CREATE TABLE dbo.iszu (
    iszu_id tinyint,
    iszu_benutzer varchar(255),
    iszu_passwort varchar(255),
    iszu_url1 varchar(255),
    iszu_url2 varchar(255),
    iszu_url3 varchar(255)
);

CREATE TABLE dbo.bebw (
    bebw_mandant tinyint,
    bebw_key_fili int,
    bebw_menge int
);

CREATE TABLE dbo.blgk (
    blgk_mandant tinyint,
    blgk_key_fili int,
    blgk_status tinyint
);

CREATE TABLE dbo.isti (
    isti_mandant tinyint,
    isti_key_isti int,
    isti_status tinyint
);

CREATE TABLE dbo.iber (
    iber_mandant tinyint,
    iber_key_iber int,
    iber_key_isti int,
    iber_status tinyint
);

CREATE TABLE dbo.ifil (
    ifil_mandant tinyint,
    ifil_key_isti int,
    ifil_key_iber int,
    ifil_key_fili int
);

CREATE TABLE dbo.retk (
    retk_mandant tinyint,
    retk_key_retk int,
    retk_key_fili int,
    retk_statusRe tinyint
);

CREATE TABLE dbo.dean (
    dean_mandant tinyint
);

CREATE TABLE dbo.ftext (
    ftext_funt varchar(6),
    ftext_fhpt varchar(6),
    ftext_ferl varchar(6),
    ftext_fkat varchar(6),
    ftext_mandant tinyint,
    ftext_Bez varchar(60),
    ftext_Editor smallint,
    ftext_Editdat datetime
);

CREATE TABLE dbo.bank (
    bank_mandant tinyint,
    bank_key_bank int,
    bank_bank int,
    bank_bez varchar(60),
    bank_blz varchar(20),
    bank_konto varchar(255),
    bank_fibukto varchar(20),
    bank_memo varchar(max),
    bank_scheck bit,
    bank_ueberweis bit,
    bank_IBank varchar(20),
    bank_editor smallint,
    bank_editdat datetime,
    bank_typ tinyint,
    bank_DelEditor smallint,
    bank_DelDat datetime,
    bank_iban varchar(255),
    bank_swift_bic varchar(255),
    bank_kreditkarten_inhaber varchar(60),
    bank_kreditkarten_nummer varchar(30),
    bank_kreditkarten_gueltig_bis datetime
);

CREATE TABLE dbo.anrek (
    anre_Kurz varbinary(256),
    anre_Anre decimal(18, 4),
    anre_mandant tinyint,
    anre_Kopf varbinary(256),
    anre_Brief varbinary(256),
    anre_editor smallint,
    anre_Editdat datetime,
    anre_importtyp tinyint
);

CREATE TABLE dbo.adrek (
    adre_typ tinyint,
    adre_key_adre int,
    adre_ansart smallint,
    adre_mandant tinyint,
    adre_land varchar(3),
    adre_memo varbinary(8000),
    adre_anrede varchar(30),
    adre_name1 varbinary(256),
    adre_name2 varbinary(256),
    adre_strasse varbinary(256),
    adre_pofa varbinary(256),
    adre_plz varbinary(256),
    adre_plzpofa varbinary(256),
    adre_ort varbinary(256),
    adre_telefon varbinary(256),
    adre_telefax varbinary(256),
    adre_internet varbinary(256),
    adre_email varbinary(256),
    adre_editor smallint,
    adre_editdat datetime,
    adre_timestamp timestamp,
    adre_anre decimal(18, 4),
    adre_Titel varbinary(256),
    adre_infix varbinary(256),
    adre_pofa_ort varbinary(256),
    adre_Hausnummer varbinary(256),
    adre_Mobiltel varbinary(256),
    adre_Initials varbinary(256),
    adre_firma varbinary(256),
    adre_kategorie tinyint,
    adre_firma2 varbinary(256),
    adre_socialmedia1 varbinary(256),
    adre_socialmedia2 varbinary(256),
    adre_socialmedia3 varbinary(256),
    adre_gln varbinary(256)
);
