using Newtonsoft.Json;

namespace ElvoNex.Tools
{
    /// <summary>
    /// Wandelt Objekte in JSON-Text und zurück.
    /// </summary>
    public class JsonSerialisierer
    {
        public string Serialisiere<T>(T objekt)
        {
            return JsonConvert.SerializeObject(objekt);
        }

        public T DeSerialisiere<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
