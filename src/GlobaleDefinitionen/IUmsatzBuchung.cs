namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Verkauf (Menge positiv) oder eine Rücknahme (Menge negativ) einer Artikelgröße in einer Filiale.
    /// </summary>
    public interface IUmsatzBuchung
    {
        int KeyAgru { get; }

        byte KeyAaus { get; }

        byte PosRef { get; }

        int KeyFili { get; }

        int Menge { get; }
    }
}
