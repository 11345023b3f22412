/*
 * Turns a list of rows into the text of a JSON array, writing dates in the Microsoft date format.
 * One overload writes each row through the IJsonWandler after initialising it with the call's
 * filter results and list definitions. The other serialises rows directly with JsonSerializer.
 * Both write ", " after every row, pass the text through EntferneAmEnde, wrap it in brackets and
 * have the wandler log its errors.
 */
using System.Collections.Generic;
using System.IO;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Newtonsoft.Json;

namespace Implementationen
{
    public class JsonErzeuger<T> : IJsonErzeuger<T> where T : class, IAbbildung
    {
        #region Felder
        /// <summary>
        /// Both overloads share this wandler. The first overload re-initialises it on every call,
        /// so it keeps the settings of the latest call.
        /// </summary>
        private readonly IJsonWandler _JsonWandler;
        #endregion

        #region Konstruktoren
        public JsonErzeuger()
            : this(new JsonWandler())
        { }

        public JsonErzeuger(IJsonWandler jsonWandler)
        {
            _JsonWandler = jsonWandler;
        }
        #endregion

        #region Methoden
        public string ErzeugeAus(ServerParameter parameter, IList<T> listeZeilen, List<Ferg> filterErgebnisListe,
                               Dictionary<int, ListenDefinition> listenDefinitionen)
        {
            var sw = new StringWriter();
            var opInterface = new JsonTextWriter(sw);
            var datenWriter = new JsonSerializer { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };
            _InitialisiereWandler(parameter, filterErgebnisListe, listenDefinitionen);

            // The separator goes straight into the StringWriter beneath the JsonTextWriter,
            // between the row texts.
            foreach (var element in listeZeilen)
            {
                _JsonWandler.WriteJson(opInterface, element, datenWriter);
                sw.Write(", ");
            }
            _JsonWandler.ProtokolliereDieFehler();
            var inhalt = sw.ToString().EntferneAmEnde(", ");
            return "[" + inhalt + "]";
        }

        private void _InitialisiereWandler(ServerParameter parameter, IList<Ferg> filterErgebnisListe,
                                         Dictionary<int, ListenDefinition> listenDefinitionen)
        {
            _JsonWandler.Initialisere(parameter, filterErgebnisListe, listenDefinitionen);
        }

        public string ErzeugeAus(ServerParameter parameter, IList<T> listeZeilen)
        {
          var sw = new StringWriter();
            var opInterface = new JsonTextWriter(sw);
            var datenWriter = new JsonSerializer { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat };

            foreach (var element in listeZeilen)
            {
                // Rows here bypass the wandler, yet its error log is still written below.
                datenWriter.Serialize(opInterface, element);
                sw.Write(", ");
            }
            _JsonWandler.ProtokolliereDieFehler();
            var inhalt = sw.ToString().EntferneAmEnde(", ");
            return "[" + inhalt + "]";
        }
        
        #endregion
    }
}
