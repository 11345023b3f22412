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

CREATE TABLE dbo.lage (
    lage_mandant tinyint,
    lage_lagerplatz varchar(10),
    lage_bez varchar(60)
);

CREATE TABLE dbo.matr (
    matr_mandant tinyint,
    matr_matr varchar(10),
    matr_bez varchar(60)
);

CREATE TABLE dbo.risi (
    risi_mandant tinyint,
    risi_risiko varchar(10),
    risi_bez varchar(60)
);

CREATE TABLE dbo.sohl (
    sohl_mandant tinyint,
    sohl_sohle varchar(10),
    sohl_bez varchar(60)
);

CREATE TABLE dbo.trmk (
    trmk_mandant tinyint,
    trmk_Trademark varchar(10),
    trmk_Bez varchar(60)
);

CREATE TABLE dbo.weit (
    weit_mandant tinyint,
    weit_weite varchar(10),
    weit_bez varchar(60)
);

CREATE TABLE dbo.waer (
    waer_mandant tinyint,
    waer_waer varchar(10),
    waer_bez varchar(60)
);

CREATE TABLE dbo.wgru (
    wgru_mandant tinyint,
    wgru_warengrp varchar(10),
    wgru_bez varchar(60),
    wgru_kurz varchar(20),
    wgru_kurz_Kasse varchar(20),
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

CREATE TABLE dbo.arau (
    arau_element smallint,
    arau_spalte tinyint
);

CREATE TABLE dbo.anla (
    anla_mandant tinyint,
    anla_key_anla int,
    anla_anla varchar(10),
    anla_bez varchar(60)
);

CREATE TABLE dbo.brei (
    brei_mandant tinyint,
    brei_key_brei int,
    brei_brei varchar(10),
    brei_bez varchar(60)
);

CREATE TABLE dbo.bugr (
    bugr_mandant tinyint,
    bugr_grund varchar(10),
    bugr_bez varchar(60)
);

CREATE TABLE dbo.edem (
    edem_mandant tinyint,
    edem_edem decimal(6, 0),
    edem_bez varchar(60),
    edem_ExpImp tinyint
);

CREATE TABLE dbo.kund (
    kund_mandant tinyint,
    kund_key_kund int,
    kund_kund decimal(12, 0),
    kund_kurz varchar(60),
    kund_deldat datetime
);

CREATE TABLE dbo.grga (
    grga_mandant tinyint,
    grga_gg varchar(10),
    grga_bez varchar(60)
);

CREATE TABLE dbo.grps (
    grps_mandant tinyint,
    grps_gg varchar(10),
    grps_pos_ref tinyint,
    grps_int_pos tinyint,
    grps_groesse varchar(10),
    grps_druck varchar(10),
    grps_originalgroesse varchar(10)
);

CREATE TABLE dbo.inst (
    inst_mandant tinyint,
    inst_key_inst int,
    inst_stichtag datetime,
    inst_anlagedatum datetime,
    inst_status tinyint
);

CREATE TABLE dbo.sais (
    sais_mandant tinyint,
    sais_key_saison smallint,
    sais_saison tinyint,
    sais_bez varchar(60),
    sais_von datetime,
    sais_jzkz tinyint
);

CREATE TABLE dbo.jzkz (
    jzkz_mandant tinyint,
    jzkz_jzkz tinyint,
    jzkz_bez varchar(60)
);

CREATE TABLE dbo.aeig (
    aeig_mandant tinyint,
    aeig_key_aebe int,
    aeig_aeig varchar(10),
    aeig_bez varchar(60)
);

CREATE TABLE dbo.anre (
    anre_mandant tinyint,
    anre_anre decimal(3, 0),
    anre_kurz varchar(60)
);

CREATE TABLE dbo.beig (
    beig_mandant tinyint,
    beig_eigenschaft varchar(10),
    beig_bez varchar(60)
);

CREATE TABLE dbo.ferl (
    ferl_fkat varchar(10),
    ferl_ferl varchar(10),
    ferl_bez varchar(60)
);

CREATE TABLE dbo.fhpt (
    fhpt_fkat varchar(10),
    fhpt_ferl varchar(10),
    fhpt_fhpt varchar(10),
    fhpt_bez varchar(60)
);

CREATE TABLE dbo.fkat (
    fkat_fkat varchar(10),
    fkat_bez varchar(60)
);

CREATE TABLE dbo.funt (
    funt_fkat varchar(10),
    funt_ferl varchar(10),
    funt_fhpt varchar(10),
    funt_funt varchar(10),
    funt_bez varchar(60)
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

CREATE TABLE dbo.fili (
    fili_mandant tinyint,
    fili_key_fili int,
    fili_fili decimal(4, 0),
    fili_kurz varchar(60),
    fili_deldat datetime
);

CREATE TABLE dbo.furn (
    furn_mandant tinyint,
    furn_furnitur tinyint,
    furn_bez varchar(60),
    furn_key_mwkz smallint
);

CREATE TABLE dbo.lief (
    lief_mandant tinyint,
    lief_key_lief int,
    lief_lief decimal(8, 0),
    lief_kurz varchar(60),
    lief_ilnummer varchar(30),
    lief_waer varchar(10),
    lief_mbw decimal(18, 4),
    lief_deldat datetime,
    lief_retouren_konditionen varchar(60),
    lief_mit_vertrauenslimit bit
);

CREATE TABLE dbo.adre (
    adre_mandant tinyint,
    adre_key_adre int,
    adre_typ tinyint,
    adre_ansart smallint,
    adre_name1 varchar(60),
    adre_plz varchar(30),
    adre_ort varchar(60),
    adre_land varchar(10),
    adre_strasse varchar(60),
    adre_Hausnummer varchar(10),
    adre_email varchar(60)
);

CREATE TABLE dbo.lein (
    lein_mandant tinyint,
    lein_key_lief int,
    lein_manuelle_artikelanlage bit
);

CREATE TABLE dbo.noei (
    noei_mandant tinyint,
    noei_eigenschaft varchar(10),
    noei_bez varchar(60)
);

CREATE TABLE dbo.prae (
    prae_mandant tinyint,
    prae_praemie varchar(10),
    prae_bez varchar(60),
    prae_ab datetime,
    prae_bis datetime
);

CREATE TABLE dbo.raba (
    raba_mandant tinyint,
    raba_art smallint,
    raba_bez varchar(60)
);

CREATE TABLE dbo.redu (
    redu_mandant tinyint,
    redu_redgru varchar(10),
    redu_bez varchar(60)
);

CREATE TABLE dbo.rela (
    rela_mandant tinyint,
    rela_rela varchar(10),
    rela_bez varchar(60)
);

CREATE TABLE dbo.reva (
    reva_mandant tinyint,
    reva_reva varchar(10),
    reva_bez varchar(60),
    reva_key_mwkz smallint,
    reva_revk decimal(18, 4)
);

CREATE TABLE dbo.shar (
    shar_shar smallint,
    shar_bez varchar(60)
);

CREATE TABLE dbo.tbst (
    tbst_key_tbst int,
    tbst_schluessel varchar(10),
    tbst_kuerzel varchar(10),
    tbst_bezeichnung varchar(60),
    tbst_kategorie varchar(10),
    tbst_kennzeichen bit
);

CREATE TABLE dbo.vere (
    vere_mandant tinyint,
    vere_verein varchar(10),
    vere_bez varchar(60)
);

CREATE TABLE dbo.vert (
    vert_mandant tinyint,
    vert_key_vert int,
    vert_vert int,
    vert_bez varchar(60),
    vert_filialen varchar(60),
    vert_manuelle_eingabe bit
);

CREATE TABLE dbo.absa (
    absa_mandant tinyint,
    absa_absa varchar(10),
    absa_bez varchar(60)
);

CREATE TABLE dbo.acod (
    acod_mandant tinyint,
    acod_aktionscode int,
    acod_bez varchar(60)
);

CREATE TABLE dbo.ages (
    ages_mandant tinyint,
    ages_geschlecht int,
    ages_bez varchar(60)
);

CREATE TABLE dbo.bran (
    bran_mandant tinyint,
    bran_branche varchar(10),
    bran_bez varchar(60)
);

CREATE TABLE dbo.erle (
    erle_mandant tinyint,
    erle_erlebnis varchar(10),
    erle_bez varchar(60)
);

CREATE TABLE dbo.farb (
    farb_mandant tinyint,
    farb_farbe varchar(10),
    farb_bez varchar(60)
);

CREATE TABLE dbo.form (
    form_mandant tinyint,
    form_form varchar(10),
    form_bez varchar(60)
);

CREATE TABLE dbo.futt (
    futt_mandant tinyint,
    futt_futter varchar(10),
    futt_bez varchar(60)
);

CREATE TABLE dbo.einl (
    einl_mandant tinyint,
    einl_key_einl int,
    einl_einl varchar(10),
    einl_bez varchar(60)
);

CREATE TABLE dbo.etgr (
    etgr_mandant tinyint,
    etgr_kategorie varchar(10),
    etgr_bez varchar(60),
    etgr_lfdnr tinyint,
    etgr_groesse varchar(10)
);

CREATE TABLE dbo.guta (
    guta_mandant tinyint,
    guta_key_guta int,
    guta_nummer varchar(30),
    guta_Bez varchar(60)
);

CREATE TABLE dbo.hoch (
    hoch_mandant tinyint,
    hoch_key_hoch int,
    hoch_hoch varchar(10),
    hoch_bez varchar(60)
);

CREATE TABLE dbo.kond (
    kond_mandant tinyint,
    kond_key_kond int,
    kond_kond varchar(10),
    kond_bez varchar(60),
    kond_rabatt decimal(18, 4)
);

CREATE TABLE dbo.kube (
    kube_mandant tinyint,
    kube_statuske tinyint,
    kube_kube decimal(6, 0),
    kube_bez varchar(60)
);

CREATE TABLE dbo.liso (
    liso_land_bez varchar(60),
    liso_iso_code_2 varchar(10),
    liso_iso_code_3 varchar(10),
    liso_EU bit
);

CREATE TABLE dbo.mkto (
    mkto_mandant tinyint,
    mkto_key_mkto int,
    mkto_mkto varchar(10),
    mkto_bez varchar(60),
    mkto_name varchar(60),
    mkto_mailserververbindungsart tinyint
);

CREATE TABLE dbo.mwkz (
    mwkz_mandant tinyint,
    mwkz_key_mwkz smallint,
    mwkz_bez varchar(60),
    mwkz_mwstkz smallint,
    mwkz_mwst_typ smallint,
    mwkz_auswaehlbar bit
);

CREATE TABLE dbo.naen (
    naen_mandant tinyint,
    naen_key_naen int,
    naen_naen varchar(10),
    naen_bez varchar(60)
);

CREATE TABLE dbo.nama (
    nama_mandant tinyint,
    nama_key_nama int,
    nama_nama varchar(10),
    nama_bez varchar(60)
);

CREATE TABLE dbo.napl (
    napl_mandant tinyint,
    napl_key_napl int,
    napl_napl varchar(10),
    napl_bez varchar(60)
);

CREATE TABLE dbo.napr (
    napr_mandant tinyint,
    napr_key_napr int,
    napr_napr varchar(10),
    napr_bez varchar(60)
);

CREATE TABLE dbo.nave (
    nave_mandant tinyint,
    nave_key_nave int,
    nave_nave varchar(10),
    nave_bez varchar(60)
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

CREATE TABLE dbo.stkz (
    stkz_mandant tinyint,
    stkz_key_stkz int,
    stkz_stkz varchar(10),
    stkz_bez varchar(60)
);

CREATE TABLE dbo.vart (
    vart_mandant tinyint,
    vart_key_vart int,
    vart_vart varchar(10),
    vart_bez varchar(60)
);

CREATE TABLE dbo.benu (
    benu_userid smallint,
    benu_login varchar(60),
    benu_name varchar(60),
    benu_deldat datetime
);

CREATE TABLE dbo.rvwb (
    rvwb_editor smallint
);

CREATE TABLE dbo.agru (
    agru_mandant tinyint,
    agru_key_agru int,
    agru_anr varchar(30),
    agru_matchcode int,
    agru_gg varchar(10),
    agru_libez varchar(60),
    agru_key_lief int,
    agru_memo varchar(60),
    agru_key_saison smallint,
    agru_deldat datetime,
    agru_deleditor smallint
);

CREATE TABLE dbo.aaus (
    aaus_mandant tinyint,
    aaus_key_agru int,
    aaus_key_aaus tinyint,
    aaus_lianr varchar(30),
    aaus_lianr_bereinigt varchar(30),
    aaus_ordernr varchar(30),
    aaus_OrderNr_bereinigt varchar(30),
    aaus_bild_name varchar(60),
    aaus_eigenschaft1 varchar(10),
    aaus_weite varchar(10),
    aaus_war_eing_dat datetime
);

CREATE TABLE dbo.attr (
    attr_mandant tinyint,
    attr_key_agru int,
    attr_key_aaus tinyint,
    attr_lief_artnr varchar(30),
    attr_vedes_lieferantenanr varchar(30),
    attr_herst_artnr varchar(30),
    attr_farb_bez varchar(60),
    attr_matr_bez varchar(60)
);

CREATE TABLE dbo.aean (
    aean_mandant tinyint,
    aean_key_agru int,
    aean_key_aaus tinyint,
    aean_pos_ref tinyint,
    aean_ean13_bereinigt varchar(30)
);

CREATE TABLE dbo.aind (
    aind_mandant tinyint,
    aind_key_agru int,
    aind_key_aaus tinyint,
    aind_pos_ref tinyint,
    aind_stueckid varchar(30)
);

CREATE TABLE dbo.abes (
    abes_mandant tinyint,
    abes_key_agru int,
    abes_key_aaus tinyint,
    abes_key_fili int,
    abes_pos_ref tinyint,
    abes_m_bestand decimal(18, 4)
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

CREATE TABLE dbo.mwst (
    mwst_mandant tinyint,
    mwst_key_mwkz smallint,
    mwst_ab datetime,
    mwst_proz decimal(5, 2)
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
    kabp_editdat datetime
);
