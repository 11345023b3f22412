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
