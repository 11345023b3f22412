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

CREATE TABLE dbo.makro (
    makro_bezeichnung varchar(100),
    makro_formular varchar(50),
    makro_controls varchar(max),
    makro_formularcaption varchar(100),
    makro_editor smallint
);

CREATE TABLE dbo.opti (
    opti_mandant tinyint,
    opti_option int,
    opti_wert varchar(255)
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

CREATE TABLE dbo.prae (
    prae_praemie varchar(3),
    prae_bez varchar(30),
    prae_ab datetime,
    prae_bis datetime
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
    guta_bez varchar(30)
);

CREATE TABLE dbo.benu (
    benu_userid smallint,
    benu_login varchar(30)
);

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_fili decimal(6, 0)
);

CREATE TABLE dbo.pers (
    pers_mandant tinyint,
    pers_key_pers int,
    pers_kurz varchar(10)
);

CREATE TABLE dbo.kund (
    kund_mandant tinyint,
    kund_key_kund int,
    kund_kurz varchar(30)
);
