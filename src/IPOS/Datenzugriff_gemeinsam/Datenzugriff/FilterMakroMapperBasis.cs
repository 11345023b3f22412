/*
 * Saves and loads a filter-settings object as JSON inside a macro record, found by three
 * equal-match criteria: macro name, the subclass's form name and the editor. Speichere builds a
 * Makro through _ErstelleMakro and passes it to the injected macro mapper. _ErstelleMakro first
 * runs the same lookup as Hole to choose between new and changed. Hole returns the first match
 * deserialized, or a fresh object carrying only the name. The form name from _Formular is the
 * lookup value and is also written as both form and caption.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public abstract class FilterMakroMapperBasis<T>:DatenMapper<T>, IFilterMakroMapper<T> where T : class,IAbbildung,IFilterMakro, new()
    {
        /// <summary>
        /// Set by each subclass. Macros from different forms never collide even when they share a
        /// name and editor.
        /// </summary>
        protected abstract string _Formular { get; }

        private readonly JsonSerialisierer _JsonSerialisierer;
        private readonly IMakroMapper _MakroMapper;

        /// <summary>
        /// Default wiring. The other constructor lets tests or callers supply their own macro
        /// mapper and serializer.
        /// </summary>
        protected FilterMakroMapperBasis()
            : this(new MakroMapper(), new JsonSerialisierer())
        {
        }

        protected FilterMakroMapperBasis(IMakroMapper makroMapper, JsonSerialisierer jsonSerialisierer)
        {
            _MakroMapper = makroMapper;
            _JsonSerialisierer = jsonSerialisierer;
        }

        public override void Speichere(ServerParameter serverParameter, T filterMakro)
        {
            try
            {
                _MakroMapper.Speichere(serverParameter, _ErstelleMakro(serverParameter, filterMakro));
            }
            catch (Exception e)
            {
                // Any failure while building or saving is logged under the editor's user id and
                // not rethrown, so the caller gets no signal that nothing was stored.
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
            }
        }

        private Makro _ErstelleMakro(ServerParameter serverParameter, T filterMakro)
        {
            ObservableCollection<Makro> alleMakros = _Hole(serverParameter, filterMakro.MakroBezeichnung);
            Makro makro = new Makro
            {
                makro_bezeichnung = filterMakro.MakroBezeichnung,
                makro_formular = _Formular,
                makro_controls = _JsonSerialisierer.Serialisiere(filterMakro),
                makro_formularcaption = _Formular,
                makro_editor = serverParameter.Editor,
                Status = alleMakros != null && alleMakros.Any() ? ElementStatus.Geaendert : ElementStatus.Neu
            };
            return makro;
        }

        public T Hole(ServerParameter serverParameter, string bezeichnung)
        {
            // Fallback result when no macro matches: a default object with only the requested name
            // set.
            T filterMakro = new T { MakroBezeichnung = bezeichnung };
            ObservableCollection<Makro> alleMakros = _Hole(serverParameter, bezeichnung);
            if (alleMakros == null || !alleMakros.Any())
            {
                return filterMakro;
            }
            try{
                // Only the first match is used. If several rows match, the others are ignored.
                filterMakro = _JsonSerialisierer.DeSerialisiere<T>(alleMakros[0].makro_controls);
            }
            catch(Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                // A new default object is returned instead of a partly filled one, so callers
                // always get the requested name back.
                return new T(){MakroBezeichnung = bezeichnung};
            }
            return filterMakro;
        }

        private ObservableCollection<Makro> _Hole(ServerParameter serverParameter, string bezeichnung)
        {
            List<Filterkriterium> filterListe = _ErstelleFilter(bezeichnung, serverParameter.Editor);
            return _MakroMapper.HoleAlleFuerFilter(serverParameter, filterListe);
        }

        /// <summary>
        /// Three equality criteria. The short editor is passed as the value under Filtertyp.String.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilter(string bezeichnung, short editor)
        {
            return new List<Filterkriterium>
                {
                    new Filterkriterium {Tabellenfeld = "makro_bezeichnung", Filtertyp = Filtertyp.String, Operator = Operator.Gleich, Wert = bezeichnung},
                    new Filterkriterium {Tabellenfeld = "makro_formular", Filtertyp = Filtertyp.String, Operator = Operator.Gleich, Wert = _Formular},
                    new Filterkriterium {Tabellenfeld = "makro_editor", Filtertyp = Filtertyp.String, Operator = Operator.Gleich, Wert = editor}
                 };
        }

        /// <summary>
        /// Left empty: this mapper runs no SQL of its own, because all storage goes through
        /// IMakroMapper.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            
        }
    }
}
