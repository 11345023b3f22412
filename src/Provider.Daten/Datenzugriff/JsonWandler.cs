/*
 * Serializes a result row object as a JSON object through Newtonsoft.Json, with one property per
 * configured result column. Initialisere first supplies the server context, the column list and
 * the column definitions. WriteJson then looks up each column's definition by its list reference
 * and reads the value by reflection, first from the property named by Feldname and otherwise from
 * the one named by BindingName. Lookup problems are gathered as deduplicated messages in Fehler,
 * which ProtokolliereDieFehler logs on request. Exceptions are logged per column, so the rest of
 * the row is still written.
 */
using ElvoNex;
using GlobaleDefinitionen;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Implementationen
{
    public class JsonWandler : JsonConverter, IJsonWandler
    {
        /// <summary>
        /// State of the current WriteJson call: the helpers pass the writer, the row and the names
        /// of the column being written through these fields, so each call overwrites them.
        /// </summary>
        private JsonWriter _Writer;
        private object _Zeile;
        private JsonSerializer _Serializer;
        private string _Feldname;
        private string _Bindingname;
        private string _Spaltenname;

        public FehlerObjekt Fehler { get; set; }
        private ServerParameter _ServerParameter { get; set; }
        private IList<Ferg> _ErgebnisSpalten { get; set; }
        private Dictionary<int, ListenDefinition> _ListenDefinitionen { get; set; }

        public JsonWandler()
        {
            Fehler = new FehlerObjekt();
        }

        /// <summary>
        /// Must run before WriteJson, because without definitions every row is written as JSON
        /// null. It also replaces Fehler, so messages from an earlier run are dropped.
        /// </summary>
        public void Initialisere(ServerParameter parameter, IList<Ferg> filterErgebnisListe, Dictionary<int, ListenDefinition> listenDefinitionen)
        {
            _ServerParameter = parameter;
            _ErgebnisSpalten = filterErgebnisListe;
            _ListenDefinitionen = listenDefinitionen;
            Fehler = new FehlerObjekt();
        }

        public override void WriteJson(JsonWriter writer, object zeile, JsonSerializer serializer)
        {
            _UebernimmParameter(writer, zeile, serializer);

            if (_KannNichtGewandeltWerden())
            {
                _SchreibeNull();
                return;
            }

            _ErzeugeJsonFuerAlleSpalten();
        }

        private void _UebernimmParameter(JsonWriter writer, object zeile, JsonSerializer serializer)
        {
            _Writer = writer;
            _Zeile = zeile;
            _Serializer = serializer;
        }

        /// <summary>
        /// A null row or null or empty definitions lead to a plain JSON null instead of an object.
        /// </summary>
        private bool _KannNichtGewandeltWerden()
        {
            return _Zeile == null || _ListenDefinitionen == null || _ListenDefinitionen.Count == 0;
        }

        private void _SchreibeNull()
        {
            _Serializer.Serialize(_Writer, null);
        }

        /// <summary>
        /// The object is closed after the catch, so an exception while iterating the columns still
        /// leaves balanced JSON containing the columns written so far.
        /// </summary>
        private void _ErzeugeJsonFuerAlleSpalten()
        {
            _Writer.WriteStartObject();
            try
            {
                foreach (var ferg in _ErgebnisSpalten)
                {
                    _SchreibeDieAktuelleSpalte(ferg.ferg_listenreferenz);
                }
            }
            catch (Exception fehler)
            {
                LogSchreiber.SchreibeException(fehler, _ServerParameter.UserId, "JsonWandler");
            }
            _Writer.WriteEndObject();
        }

        /// <summary>
        /// An exception in one column is logged and that column is skipped, so the following
        /// columns are still written.
        /// </summary>
        private void _SchreibeDieAktuelleSpalte(short referenz)
        {
            try
            {
                _ErzeugeJsonFuerAktuelleSpalte(referenz);
            }
            catch (Exception fehler)
            {
                LogSchreiber.SchreibeException(fehler, _ServerParameter.UserId, "JsonWandler");
            }
        }

        private void _ErzeugeJsonFuerAktuelleSpalte(short referenz)
        {
            _ErmittleFeldnamenFuer(referenz);
            var wert = _ErmittleWert();

            // Columns without a resolved name or with a null value are left out of the object
            // rather than written as null.
            if (string.IsNullOrEmpty(_Spaltenname) || wert == null) return;

            _Writer.WritePropertyName(_Spaltenname);
            _Serializer.Serialize(_Writer, wert);
        }

        /// <summary>
        /// Messages are passed through Distinct, and each remaining one is logged as an error
        /// entry. Nothing happens when no error was recorded.
        /// </summary>
        public void ProtokolliereDieFehler()
        {
            if (Fehler == null || Fehler.HatFehler() == false) return;

            var fehlermeldungen = Fehler.Fehlermeldungen.Distinct().ToList();

            foreach (var fehlermeldung in fehlermeldungen)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, fehlermeldung.Fehlermeldung, _ServerParameter.UserId, "JsonWandler", null);
            }
        }

        private void _ErmittleFeldnamenFuer(short referenz)
        {
            // Reset first so that a column without a definition cannot reuse the names of the
            // previous column.
            _Feldname = string.Empty;
            _Bindingname = string.Empty;
            _Spaltenname = string.Empty;

            // FirstOrDefault on the dictionary yields a default pair whose Value is null when no
            // key matches, which is the case checked next.
            var spaltenschluessel = _ListenDefinitionen.FirstOrDefault(d => d.Key == referenz);

            if (spaltenschluessel.Value == null)
            {
                _ErstelleFehlerFuer($"Für {referenz} konnte kein Feldname ermittelt werden.");
                return;
            }

            _Feldname = spaltenschluessel.Value.Feldname;
            _Bindingname = spaltenschluessel.Value.BindingName;
        }

        private object _ErmittleWert()
        {
            var wert = _ErmittleWertFuerFeldnamen();

            if (wert != null) return wert;

            return _ErmittleWertFuerBindingname();
        }

        private object _ErmittleWertFuerFeldnamen()
        {
            // Feldnames containing " as " in any case, or a comma, are treated as expressions
            // rather than property names, and the BindingName lookup takes over. For example, "a_x
            // AS b_y" returns null here.
            if (string.IsNullOrEmpty(_Feldname) || _Feldname.ToLower().Contains(" as ") || _Feldname.Contains(",")) return null;

            var propertyInfo = _ErmittlePropertyFuer(_Feldname);

            if (propertyInfo == null) return null;

            var wert = propertyInfo.GetValue(_Zeile, null);

            // The property name becomes the JSON name only when a value was found; otherwise the
            // binding name gets its turn.
            if (wert != null) _Spaltenname = _Feldname;

            return wert;
        }

        private object _ErmittleWertFuerBindingname()
        {
            // Set before the checks, so an empty BindingName leaves the column name empty and the
            // column is skipped.
            _Spaltenname = _Bindingname;

            if (string.IsNullOrEmpty(_Bindingname)) return null;

            var propertyInfo = _ErmittlePropertyFuer(_Bindingname);

            if (propertyInfo == null) return null;

            return propertyInfo.GetValue(_Zeile, null);
        }


        /// <summary>
        /// Looks up a public property by exact name on the row's runtime type and records an error
        /// message when none exists.
        /// </summary>
        private PropertyInfo _ErmittlePropertyFuer(string name)
        {
            var propertyInfo = _Zeile.GetType().GetProperty(name);

            if (propertyInfo == null) _ErstelleFehlerFuer("Für " + name + " konnte kein Wert ermittelt werden.");

            return propertyInfo;
        }

        /// <summary>
        /// Adds the message only if the identical text is not yet recorded, so many rows missing
        /// the same property produce one entry.
        /// </summary>
        private void _ErstelleFehlerFuer(string fehler)
        {
            var fehlermeldung = Fehler.Fehlermeldungen.FirstOrDefault(f => f.Fehlermeldung.Equals(fehler));

            if (fehlermeldung == null) Fehler.AddRange(new FehlerObjekt(fehler, null, FehlerNummer.Keine));
        }

        /// <summary>
        /// Write-only converter; reading is rejected.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Accepts every type, so which values pass through this converter depends only on where it
        /// is registered.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

    }

}
