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

CREATE TABLE dbo.gebe (
    gebe_key_gebe tinyint,
    gebe_mandant tinyint,
    gebe_Fedas bit,
    gebe_len_wgru tinyint,
    gebe_Bez varchar(30),
    gebe_editor smallint,
    gebe_editdat datetime
);

CREATE TABLE dbo.grga (
    grga_mandant tinyint,
    grga_gg varchar(10),
    grga_bez varchar(30),
    grga_ref_gg varchar(10),
    grga_aenderbar bit,
    grga_editor smallint,
    grga_editdat datetime,
    grga_Kurz varchar(10),
    grga_gg_herkunft varchar(10)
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

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_fili decimal(5, 0),
    fili_kurz varchar(12)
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

CREATE TABLE dbo.agru (
    agru_mandant tinyint,
    agru_key_agru int,
    agru_gg varchar(10)
);

CREATE TABLE dbo.guta (
    guta_key_guta int,
    guta_mandant tinyint,
    guta_nummer varchar(6),
    guta_Bez varchar(30),
    guta_editor smallint,
    guta_Editdat datetime
);

CREATE TABLE dbo.abes (
    abes_mandant tinyint,
    abes_m_transfer decimal(18, 4)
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

CREATE TABLE dbo.kund (
    kund_mandant tinyint,
    kund_key_kund int,
    kund_spr varchar(3),
    kund_kund decimal(10, 0),
    kund_kurz varchar(12),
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

CREATE TABLE dbo.opti (
    opti_mandant tinyint,
    opti_option int,
    opti_wert varchar(255)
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
    sais_bez varchar(30),
    sais_jzkz tinyint,
    sais_von datetime,
    sais_bis datetime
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

CREATE TABLE dbo.lfkn (
    lfkn_mandant tinyint,
    lfkn_key_lief int,
    lfkn_key_fili int,
    lfkn_kundennummer varchar(30),
    lfkn_editor smallint,
    lfkn_editdat datetime,
    lfkn_anlagedatum datetime
);

CREATE TABLE dbo.bkop (
    bkop_mandant tinyint,
    bkop_bestnr int,
    bkop_key_lief int,
    bkop_Auftragsnr varchar(20),
    bkop_Auftrag_Lief varchar(20),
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

CREATE TABLE dbo.bpar (
    bpar_mandant tinyint,
    bpar_bestnr int,
    bpar_lfd_nr int
);

CREATE TABLE dbo.bpag (
    bpag_mandant tinyint,
    bpag_bestnr int,
    bpag_lfd_nr int,
    bpag_menge decimal(18, 4),
    bpag_ek decimal(18, 4),
    bpag_vk_soll_brutto decimal(18, 4)
);

CREATE TABLE dbo.beig (
    beig_mandant tinyint,
    beig_eigenschaft varchar(6),
    beig_bez varchar(30)
);
