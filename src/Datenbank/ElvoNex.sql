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

CREATE TABLE dbo.sais (
    sais_mandant tinyint,
    sais_key_saison smallint,
    sais_saison tinyint,
    sais_bez varchar(30),
    sais_jzkz tinyint,
    sais_von datetime,
    sais_bis datetime,
    sais_aktiv bit,
    sais_praemie varchar(1),
    sais_praedat datetime,
    sais_editor smallint,
    sais_editdat datetime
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

CREATE TABLE dbo.vere (
    vere_mandant tinyint,
    vere_verein varchar(3),
    vere_bez varchar(30),
    vere_memo varchar(max),
    vere_Katalogpraefix varchar(3),
    vere_Katalogersteller bit,
    vere_editor smallint,
    vere_editdat datetime,
    vere_key_lief int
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

CREATE TABLE dbo.wgru (
    wgru_mandant tinyint,
    wgru_warengrp varchar(4),
    wgru_bez varchar(30),
    wgru_kurz varchar(10),
    wgru_prlg varchar(1),
    wgru_risiko varchar(1),
    wgru_aufs decimal(18, 4),
    wgru_bild_name varchar(100),
    wgru_gg varchar(3),
    wgru_ziswarengrp varchar(4),
    wgru_key_mwkz smallint,
    wgru_gpl_verk decimal(18, 4),
    wgru_gpl_abverk decimal(18, 4),
    wgru_AltEAS bit,
    wgru_ettyp varchar(3),
    wgru_praemie varchar(1),
    wgru_praedat datetime,
    wgru_editor smallint,
    wgru_editdat datetime,
    wgru_Datev_Kost1 varchar(8),
    wgru_Datev_Kost2 varchar(8),
    wgru_Lager bit,
    wgru_kurz_Kasse varchar(10),
    wgru_gg2 varchar(3),
    wgru_gg3 varchar(3),
    wgru_WEB_GG tinyint,
    wgru_WEB_Bez varchar(100),
    wgru_WEB_Memo varchar(max)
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

CREATE TABLE dbo.jzkz (
    jzkz_mandant tinyint,
    jzkz_jzkz tinyint,
    jzkz_bez varchar(30)
);

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_fili decimal(18, 4),
    fili_kurz varchar(10)
);

CREATE TABLE dbo.shar (
    shar_shar smallint,
    shar_Bez varchar(30),
    shar_Format varchar(30)
);

CREATE TABLE dbo.reva (
    reva_mandant tinyint,
    reva_reva varchar(3),
    reva_bez varchar(30)
);

CREATE TABLE dbo.edem (
    edem_mandant tinyint,
    edem_edem decimal(18, 4),
    edem_bez varchar(30)
);

CREATE TABLE dbo.lsbp (
    lsbp_mandant tinyint,
    lsbp_bkor_nummer int
);

CREATE TABLE dbo.pers (
    pers_mandant tinyint,
    pers_key_pers int,
    pers_pers decimal(18, 4),
    pers_kurz varchar(10)
);

CREATE TABLE dbo.adre (
    adre_mandant tinyint,
    adre_key_adre int,
    adre_name1 varchar(40),
    adre_name2 varchar(40),
    adre_land varchar(3),
    adre_plz varchar(10),
    adre_ort varchar(40),
    adre_strasse varchar(40),
    adre_hausnummer varchar(10),
    adre_email varchar(100)
);

CREATE TABLE dbo.agru (
    agru_mandant tinyint,
    agru_key_agru int,
    agru_matchcode int,
    agru_anr varchar(30),
    agru_libez varchar(40),
    agru_Trademark varchar(4),
    agru_key_lief int,
    agru_gg varchar(3)
);

CREATE TABLE dbo.aaus (
    aaus_mandant tinyint,
    aaus_key_agru int,
    aaus_key_aaus tinyint,
    aaus_lianr varchar(30),
    aaus_war_eing_dat datetime
);

CREATE TABLE dbo.lief (
    lief_mandant tinyint,
    lief_key_lief int,
    lief_lief decimal(18, 4),
    lief_kurz varchar(10)
);

CREATE TABLE dbo.abes (
    abes_mandant tinyint,
    abes_key_agru int,
    abes_key_aaus tinyint,
    abes_pos_ref tinyint,
    abes_key_fili int,
    abes_m_bestand decimal(18, 4),
    abes_m_dispo decimal(18, 4),
    abes_m_verkauft decimal(18, 4)
);

CREATE TABLE dbo.grps (
    grps_mandant tinyint,
    grps_gg varchar(3),
    grps_pos_ref tinyint,
    grps_groesse varchar(10)
);

CREATE TABLE dbo.attr (
    attr_mandant tinyint,
    attr_key_agru int,
    attr_key_aaus tinyint,
    attr_ohne_bestand bit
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
    bpag_editdat datetime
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
    bkop_Auftrag_Lief varchar(20)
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
