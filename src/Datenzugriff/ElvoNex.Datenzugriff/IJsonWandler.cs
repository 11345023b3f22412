using System.Collections.Generic;
using GlobaleDefinitionen;
using Newtonsoft.Json;

namespace Implementationen
{
    /// <summary>
    /// Diese Schnittstelle dient dazu, die über den Mapper zugegriffenen Daten in JSON-Objekte umzuwandeln, um dem Client eine Behandlung mit JSON zu ermöglichen.
    /// </summary>
    public interface IJsonWandler
    {
        /// <summary>
        /// Holds errors gathered during conversion. ProtokolliereDieFehler is the member that logs
        /// them.
        /// </summary>
        FehlerObjekt Fehler { get; set; }
        /// <summary>
        /// Same parameter shape as Newtonsoft's JsonConverter.WriteJson. The row arrives as object,
        /// so implementations cast it themselves.
        /// </summary>
        void WriteJson(JsonWriter writer, object zeile, JsonSerializer serializer);
        /// <summary>
        /// Takes the same filter results and list definitions as the longer
        /// IJsonErzeuger.ErzeugeAus overload, but as IList rather than List.
        /// </summary>
        void Initialisere(ServerParameter parameter, IList<Ferg> filterErgebnisListe, Dictionary<int, ListenDefinition> listenDefinitionen);
        void ProtokolliereDieFehler();
    }
}
