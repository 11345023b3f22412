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
    waer_bez varchar(30)
);

CREATE TABLE dbo.vere (
    vere_mandant tinyint,
    vere_verein varchar(6),
    vere_bez varchar(30)
);

CREATE TABLE dbo.prae (
    prae_mandant tinyint,
    prae_praemie varchar(6),
    prae_bez varchar(30),
    prae_ab datetime,
    prae_bis datetime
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
    wgru_WEB_Memo varchar(max)
);

CREATE TABLE dbo.grga (
    grga_mandant tinyint,
    grga_gg varchar(3),
    grga_bez varchar(30)
);

CREATE TABLE dbo.risi (
    risi_mandant tinyint,
    risi_risiko varchar(3),
    risi_bez varchar(30)
);

CREATE TABLE dbo.mwkz (
    mwkz_mandant tinyint,
    mwkz_key_mwkz smallint,
    mwkz_bez varchar(30)
);

CREATE TABLE dbo.mwst (
    mwst_mandant tinyint,
    mwst_key_mwkz smallint,
    mwst_ab datetime,
    mwst_proz decimal(5, 2)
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
