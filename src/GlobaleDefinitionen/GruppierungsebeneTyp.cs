namespace GlobaleDefinitionen
{
    public enum GruppierungsebeneTyp
    {
        Jahr,
        Monat,
        Woche,
        Tag,
        Wochentag,
        Stunde,
        Filiale,
        KalenderwocheUndSaisontyp,
        SaisonnummerUndTyp,
        BestandMonatEbene1_Typ,
        BestandMonatEbene2_Bestandsart
    }
}
