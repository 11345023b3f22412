-- Schema der ElvoNex-Datenbank: die Tabellen und Spalten, die die Statements der Bibliothek lesen und schreiben.

CREATE TABLE dbo.kdap (
    kdap_mandant tinyint NOT NULL,
    kdap_key_kund int NOT NULL,
    kdap_key_kdap int NOT NULL,
    kdap_name varchar(60) NULL,
    kdap_position varchar(60) NULL,
    kdap_mail varchar(100) NULL,
    kdap_telefon varchar(30) NULL,
    kdap_hauptansprechpartner bit NOT NULL,
    kdap_editor smallint NOT NULL,
    kdap_editdat datetime NOT NULL,
    kdap_deleditor smallint NULL,
    kdap_deldat datetime NULL
);

CREATE TABLE dbo.land (
    land_mandant tinyint NOT NULL,
    land_land varchar(3) NULL,
    land_bez varchar(30) NULL,
    land_spr varchar(3) NULL,
    land_landnr decimal(5, 0) NOT NULL,
    land_typ tinyint NOT NULL,
    land_editor smallint NOT NULL,
    land_editdat datetime NOT NULL,
    land_waer varchar(3) NULL,
    land_ust_kennz varchar(3) NULL,
    land_ust_laenge smallint NULL,
    land_Kfz varchar(3) NULL,
    land_UST_Kurz varchar(10) NULL,
    land_UST_Bez varchar(30) NULL,
    land_UST_Format varchar(30) NULL,
    land_iso varchar(3) NULL
);

CREATE TABLE dbo.serv (
    serv_mandant tinyint NOT NULL,
    serv_key_serv int NOT NULL,
    serv_serv varchar(6) NULL,
    serv_bez varchar(30) NULL,
    serv_editor smallint NOT NULL,
    serv_editdat datetime NOT NULL
);

CREATE TABLE dbo.spra (
    spra_mandant tinyint NOT NULL,
    spra_spr varchar(3) NOT NULL,
    spra_bez varchar(30) NULL,
    spra_editor smallint NOT NULL,
    spra_editdat datetime NOT NULL
);
