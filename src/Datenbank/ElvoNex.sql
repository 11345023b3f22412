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
