namespace GlobaleDefinitionen
{
    /// <summary>
    /// Gemeinsame Basis der Prüfungen eines Datenobjekts vor dem Speichern.
    /// </summary>
    /// <typeparam name="T">Der Typ des geprüften Datenobjekts.</typeparam>
    public abstract class PruefungBasis<T> where T : IAbbildung
    {
        /// <summary>
        /// Prüft das Element und gibt die gefundenen Fehler zurück.
        /// </summary>
        public virtual FehlerObjekt Pruefe(T element)
        {
            return new FehlerObjekt();
        }
    }
}
