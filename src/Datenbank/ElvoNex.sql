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

CREATE TABLE dbo.mebe (
    mebe_key_aeik int,
    mebe_key_bero int,
    mebe_mandant tinyint,
    mebe_editor smallint,
    mebe_editdat datetime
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
    mwst_land varchar(3),
    mwst_proz decimal(5, 2),
    mwst_editor smallint,
    mwst_editdat datetime,
    mwst_datev_Fibukonto varchar(10)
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

CREATE TABLE dbo.pers (
    pers_mandant tinyint,
    pers_key_pers int,
    pers_key_fili int,
    pers_spr varchar(3),
    pers_pers decimal(18, 0),
    pers_kurz varchar(30),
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

CREATE TABLE dbo.prae (
    prae_mandant tinyint,
    prae_praemie varchar(3),
    prae_bez varchar(30),
    prae_ab datetime,
    prae_bis datetime,
    prae_praeber tinyint,
    prae_mg_um tinyint,
    prae_redu tinyint,
    prae_editor smallint,
    prae_editdat datetime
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

CREATE TABLE dbo.risi (
    risi_mandant tinyint,
    risi_risiko varchar(2),
    risi_bez varchar(30),
    risi_editor smallint,
    risi_editdat datetime
);

CREATE TABLE dbo.robe (
    robe_key_bero int,
    robe_mandant tinyint,
    robe_userid smallint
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

CREATE TABLE dbo.benu (
    benu_userid smallint,
    benu_login varchar(30)
);

CREATE TABLE dbo.mkto (
    mkto_mandant tinyint,
    mkto_key_mkto int,
    mkto_mkto varchar(6),
    mkto_bez varchar(60),
    mkto_name varchar(100),
    mkto_adresse varchar(500),
    mkto_server varchar(100),
    mkto_port int,
    mkto_login varchar(500),
    mkto_passwort varchar(500),
    mkto_client_id varchar(500),
    mkto_ssl_tls tinyint,
    mkto_mailserververbindungsart tinyint,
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
