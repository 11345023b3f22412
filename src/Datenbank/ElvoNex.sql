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
    bkor_kalkverlust_kz tinyint
);

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_fili decimal(5, 0),
    fili_kurz varchar(12),
    fili_onlinefiliale bit
);

CREATE TABLE dbo.attr (
    attr_mandant tinyint,
    attr_key_agru int,
    attr_geschlecht int,
    attr_key_stkz int,
    attr_key_kond int
);
