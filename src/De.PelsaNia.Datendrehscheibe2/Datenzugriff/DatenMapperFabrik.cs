/*
 * Creates data-mapper objects chosen by the interface type a caller asks for. The parameterless
 * Erzeuge<T> compares typeof(T) against a fixed chain of interfaces and invokes the matching
 * internal static Func field. Those fields are shared, replaceable state that Reset sets back to
 * the default constructors. The two-argument Erzeuge<T> first reads a boolean setting through
 * OptiImplementation. For a smaller set of interfaces it then picks, through one private helper
 * per interface, between a class whose name ends in Enc or k and a plain one. Any type outside a
 * chain ends in NotSupportedException.
 */
using System;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Being static, all state lives in the delegate fields below and is shared by every caller in
    /// the process. A delegate assigned by one caller is used by all later Erzeuge calls until
    /// Reset or another assignment replaces it.
    /// </summary>
    public static class DatenMapperFabrik
    {
        #region DatenMapper

		/// <summary>
		/// Each field holds the factory that the parameterless Erzeuge&lt;T&gt; invokes for one
		/// interface. The default lambdas build a new instance on every call, so callers get
		/// separate mapper objects unless a replacement delegate returns a shared one. The fields
		/// are internal and not readonly, so code in the assembly can overwrite them, for example
		/// with a stub.
		/// </summary>
		internal static Func<IAausMapper> _AausMapper 	    			= () => { return new AausMapper(); };
		internal static Func<IAeanMapper> _AeanMapper 					= () => { return new AeanMapper(); };
		internal static Func<IAeinMapper> _AeinMapper 					= () => { return new AeinMapper(); };
        internal static Func<IAnreMapper> _AnreMapper                   = () => { return new AnreMapper(); };
        /// <summary>
        /// Typed Func&lt;IAnreMapper&gt; while constructing AnrekMapper, so the compiler requires
        /// AnrekMapper to implement IAnreMapper. No branch of the parameterless Erzeuge&lt;T&gt;
        /// invokes this field; it is reached only through _ErzeugeAnrekMapper when the setting read
        /// by _IstDieDbVerschluesselt is true.
        /// </summary>
        internal static Func<IAnreMapper> _AnrekMapper                   = () => { return new AnrekMapper(); };
        internal static Func<IAttrMapper> _AttrMapper                   = () => { return new AttrMapper(); };
        internal static Func<IFiliMapper> _FiliMapper                   = () => { return new FiliMapper(); };
        internal static Func<ILiefMapper> _LiefMapper                   = () => { return new LiefMapper(); };
        internal static Func<IFarbMapper> _FarbMapper                   = () => { return new FarbMapper(); };
        internal static Func<IMatrMapper> _MatrMapper                   = () => { return new MatrMapper(); };
        internal static Func<ITrmkMapper> _TrmkMapper                   = () => { return new TrmkMapper(); };
        internal static Func<IGrgaMapper> _GrgaMapper                   = () => { return new GrgaMapper(); };
        internal static Func<IMansMapper> _MansMapper                   = () => { return new MansMapper(); };
        internal static Func<IWgruMapper> _WgruMapper                   = () => { return new WgruMapper(); };
        internal static Func<IKursMapper> _KursMapper                   = () => { return new KursMapper(); };
        internal static Func<IGrpsMapper> _GrpsMapper                   = () => { return new GrpsMapper(); };
        internal static Func<IRabkMapper> _RabkMapper                   = () => { return new RabkMapper(); };
        internal static Func<IRabfMapper> _RabfMapper                   = () => { return new RabfMapper(); };
        internal static Func<IMwstMapper> _MwstMapper                   = () => { return new MwstMapper(); };
        internal static Func<ISaisMapper> _SaisMapper                   = () => { return new SaisMapper(); };
        internal static Func<IMandMapper> _MandMapper                   = () => { return new MandMapper(); };
        internal static Func<IGebeMapper> _GebeMapper                   = () => { return new GebeMapper(); };
        internal static Func<IMwkzMapper> _MwkzMapper                   = () => { return new MwkzMapper(); };
        internal static Func<IAgruMapper> _AgruMapper                   = () => { return new AgruMapper(); };
        internal static Func<IAkvkMapper> _AkvkMapper                   = () => { return new AkvkMapper(); };
        internal static Func<IAkepMapper> _AkepMapper                   = () => { return new AkepMapper(); };
        internal static Func<IWaerMapper> _WaerMapper                   = () => { return new WaerMapper(); };
        internal static Func<ITaskMapper> _TaskMapper                   = () => { return new TaskMapper(); };
        internal static Func<IIsvrMapper> _IsvrMapper                   = () => { return new IsvrMapper(); };
        internal static Func<IIszuMapper> _IszuMapper                   = () => { return new IszuMapper(); };
        internal static Func<IReqlMapper> _ReqlMapper                   = () => { return new ReqlMapper(); };
        internal static Func<ILandMapper> _LandMapper                   = () => { return new LandMapper(); };
        internal static Func<IFkatMapper> _FkatMapper                   = () => { return new FkatMapper(); };
        internal static Func<IFerlMapper> _FerlMapper                   = () => { return new FerlMapper(); };
        internal static Func<IFhptMapper> _FhptMapper                   = () => { return new FhptMapper(); };
        internal static Func<IFuntMapper> _FuntMapper                   = () => { return new FuntMapper(); };
        internal static Func<IRisiMapper> _RisiMapper                   = () => { return new RisiMapper(); };
        internal static Func<IWeitMapper> _WeitMapper                   = () => { return new WeitMapper(); };
        internal static Func<IPrakMapper> _PrakMapper                   = () => { return new PrakMapper(); };
        internal static Func<IPrapMapper> _PrapMapper                   = () => { return new PrapMapper(); };
        internal static Func<IAdreMapper> _AdreMapper                   = () => { return new AdreMapper(); };
        internal static Func<IGutaMapper> _GutaMapper                   = () => { return new GutaMapper(); };
        internal static Func<IKdatMapper> _KdatMapper                   = () => { return new KdatMapper(); };
        internal static Func<IKdteMapper> _KdteMapper                   = () => { return new KdteMapper(); };
        internal static Func<IAeikMapper> _AeikMapper                   = () => { return new AeikMapper(); };
        /// <summary>
        /// Fields with spelled-out names are dispatched exactly like the abbreviated ones: one
        /// exact typeof comparison in Erzeuge&lt;T&gt;() followed by invoking the delegate.
        /// </summary>
        internal static Func<IArtikelEigenschaftenMapper> _ArtikelEigenschaftenMapper = () => { return new ArtikelEigenschaftenMapper(); };
        internal static Func<IArtikelInfoMapper> _ArtikelInfoMapper     = () => { return new ArtikelInfoMapper(); };
        internal static Func<IFilialVorkommenMapper> _FilialVorkommenMapper = () => { return new FilialVorkommenMapper(); };
        internal static Func<IAeanAnzeigeMapper> _AeanAnzeigeMapper     = () => { return new AeanAnzeigeMapper(); };
        /// <summary>
        /// _AbfragenAusfuehrer and _AusfuehrerDispoAenderung return executor interfaces rather than
        /// I...Mapper types, but they go through the same typeof dispatch. They are served only by
        /// the parameterless overload.
        /// </summary>
        internal static Func<IAbfragenAusfuehrer> _AbfragenAusfuehrer   = () => { return new AbfragenAusfuehrer(); };
        internal static Func<IAusfuehrerDispoAenderung> _AusfuehrerDispoAenderung   = () => { return new AusfuehrerDispoAenderung(); };
        internal static Func<IArauMapper> _ArauMapper                   = () => { return new ArauMapper(); };
        /// <summary>
        /// _KundMapper and _KundSucheMapper feed both overloads: directly in Erzeuge&lt;T&gt;(),
        /// and as the unencrypted branch of _ErzeugeKundMapper and _ErzeugeKundSucheMapper.
        /// Replacing either field therefore also changes what the two-argument Erzeuge returns when
        /// the setting is false.
        /// </summary>
        internal static Func<IKundMapper> _KundMapper                   = () => { return new KundMapper(); };
        internal static Func<IKundSucheMapper> _KundSucheMapper         = () => { return new KundSucheMapper(); };
        internal static Func<IAnlaMapper> _AnlaMapper                   = () => { return new AnlaMapper(); };
        internal static Func<IBreiMapper> _BreiMapper                   = () => { return new BreiMapper(); };
        internal static Func<IEinlMapper> _EinlMapper                   = () => { return new EinlMapper(); };
        internal static Func<IHochMapper> _HochMapper                   = () => { return new HochMapper(); };
        internal static Func<IOfarMapper> _OfarMapper                   = () => { return new OfarMapper(); };
        internal static Func<IOkatMapper> _OkatMapper                   = () => { return new OkatMapper(); };
        internal static Func<IOmatMapper> _OmatMapper                   = () => { return new OmatMapper(); };
        internal static Func<ITiefMapper> _TiefMapper                   = () => { return new TiefMapper(); };
        internal static Func<IWassMapper> _WassMapper                   = () => { return new WassMapper(); };
        internal static Func<INaplMapper> _NaplMapper                   = () => { return new NaplMapper(); };
		internal static Func<INamaMapper> _NamaMapper 				    = () => { return new NamaMapper(); };
		internal static Func<INaprMapper> _NaprMapper 				    = () => { return new NaprMapper(); };
		internal static Func<INaveMapper> _NaveMapper 				    = () => { return new NaveMapper(); };
		internal static Func<INaenMapper> _NaenMapper 				    = () => { return new NaenMapper(); };
		internal static Func<IStkzMapper> _StkzMapper 				    = () => { return new StkzMapper(); };
        internal static Func<IKondMapper> _KondMapper                   = () => { return new KondMapper(); };
        internal static Func<IServMapper> _ServMapper                   = () => { return new ServMapper(); };
        internal static Func<IAmbmMapper> _AmbmMapper                   = () => { return new AmbmMapper(); };

        /// <summary>
        /// Hinweis:
        /// Diese Methode muss im Test aufgerufen werden, da sonst 
        /// die Enc-Mapperfunktionen für die IPOS-Web-Services nicht greifen. Die 
        /// Test-Klasse nutzen keine Dependency-Injection.
        /// </summary>
        public static void Reset()
        {
		    // Only the delegates assigned in this body are restored. _AnrekMapper, _MwstMapper,
		    // _SaisMapper, _MwkzMapper, _NaplMapper, _NamaMapper, _NaprMapper, _NaveMapper,
		    // _NaenMapper, _StkzMapper, _KondMapper and _AmbmMapper are not assigned here. A
		    // replacement placed in any of those twelve survives a call to Reset.
		    _AausMapper 	    			= () => { return new AausMapper(); };
		    _AeanMapper 					= () => { return new AeanMapper(); };
		    _AeinMapper 					= () => { return new AeinMapper(); };
            _AnreMapper                     = () => { return new AnreMapper(); };
            _AttrMapper                     = () => { return new AttrMapper(); };
            _FiliMapper                     = () => { return new FiliMapper(); };
            _LiefMapper                     = () => { return new LiefMapper(); };
            _FarbMapper                     = () => { return new FarbMapper(); };
            _MatrMapper                     = () => { return new MatrMapper(); };
            _TrmkMapper                     = () => { return new TrmkMapper(); };
            _GrgaMapper                     = () => { return new GrgaMapper(); };
            _MansMapper                     = () => { return new MansMapper(); };
            _WgruMapper                     = () => { return new WgruMapper(); };
            _KursMapper                     = () => { return new KursMapper(); };
            _GrpsMapper                     = () => { return new GrpsMapper(); };
            _RabkMapper                     = () => { return new RabkMapper(); };
            _RabfMapper                     = () => { return new RabfMapper(); };
            _MandMapper                     = () => { return new MandMapper(); };
            _GebeMapper                     = () => { return new GebeMapper(); };
            _AgruMapper                     = () => { return new AgruMapper(); };
            _AkvkMapper                     = () => { return new AkvkMapper(); };
            _AkepMapper                     = () => { return new AkepMapper(); };
            _WaerMapper                     = () => { return new WaerMapper(); };
            _TaskMapper                     = () => { return new TaskMapper(); };
            _IsvrMapper                     = () => { return new IsvrMapper(); };
            _IszuMapper                     = () => { return new IszuMapper(); };
            _ReqlMapper                     = () => { return new ReqlMapper(); };
            _LandMapper                     = () => { return new LandMapper(); };
            _FkatMapper                     = () => { return new FkatMapper(); };
            _FerlMapper                     = () => { return new FerlMapper(); };
            _FhptMapper                     = () => { return new FhptMapper(); };
            _FuntMapper                     = () => { return new FuntMapper(); };
            _RisiMapper                     = () => { return new RisiMapper(); };
            _WeitMapper                     = () => { return new WeitMapper(); };
            // Each assignment replaces one field independently of the others. The order here
            // differs from the field declarations and from the dispatch chain, and any order gives
            // the same state.
            _ArtikelInfoMapper              = () => { return new ArtikelInfoMapper(); };
            _PrakMapper                     = () => { return new PrakMapper(); };
            _PrapMapper                     = () => { return new PrapMapper(); };
            _AdreMapper                     = () => { return new AdreMapper(); };
            _KundMapper                     = () => { return new KundMapper(); };
            _KundSucheMapper                = () => { return new KundSucheMapper(); };
            _ArtikelEigenschaftenMapper     = () => { return new ArtikelEigenschaftenMapper(); };
            _FilialVorkommenMapper          = () => { return new FilialVorkommenMapper(); };
            _AeanAnzeigeMapper              = () => { return new AeanAnzeigeMapper(); };
            _ArauMapper                     = () => { return new ArauMapper(); };
            _AbfragenAusfuehrer             = () => { return new AbfragenAusfuehrer(); };
            _AusfuehrerDispoAenderung       = () => { return new AusfuehrerDispoAenderung(); };
            _AnlaMapper                     = () => { return new AnlaMapper(); };
            _BreiMapper                     = () => { return new BreiMapper(); };
            _EinlMapper                     = () => { return new EinlMapper(); };
            _HochMapper                     = () => { return new HochMapper(); };
            _OfarMapper                     = () => { return new OfarMapper(); };
            _OkatMapper                     = () => { return new OkatMapper(); };
            _OmatMapper                     = () => { return new OmatMapper(); };
            _TiefMapper                     = () => { return new TiefMapper(); };
            _WassMapper                     = () => { return new WassMapper(); };
            _GutaMapper                     = () => { return new GutaMapper(); };
            _KdatMapper                     = () => { return new KdatMapper(); };
            _KdteMapper                     = () => { return new KdteMapper(); };
            _AeikMapper                     = () => { return new AeikMapper(); };
            _ServMapper                     = () => { return new ServMapper(); };
        }

        /// <summary>
        /// Erzeugt eine Datenzugriffimplementierung.
        /// </summary>
        /// <typeparam name="T">Gewünschter Mapper.</typeparam>
        /// <returns>Die Instanz des Mappers.</returns>
        public static T Erzeuge<T>(GlobaleDefinitionen.ServerParameter serverParameter, IDbZugriff dbZugriff)
        {
            // The setting is read before T is examined. Every call therefore performs this lookup,
            // including one for an unsupported T that then ends in NotSupportedException. A failed
            // lookup yields false, so the plain mapper is chosen.
            var istDieDbVerschluesselt = _IstDieDbVerschluesselt(serverParameter, dbZugriff);

            // Checks compare exact types, so only ten interfaces are served here. For example,
            // Erzeuge<IAausMapper>(p, db) throws, although the parameterless overload supports
            // IAausMapper.
            if (typeof(T) == typeof(IAdreMapper))
            {
                // Each helper returns object, so a single (T) cast is enough. It succeeds at run
                // time only if the returned object implements T; otherwise the language raises
                // InvalidCastException at this cast.
                return (T)_ErzeugeAdreMapper(istDieDbVerschluesselt);
            }

            // For IAnreMapper the helper calls the replaceable delegates _AnrekMapper and
            // _AnreMapper. _ErzeugeAdreMapper, by contrast, constructs its classes with new, so a
            // replaced _AdreMapper does not affect the branch above.
            if (typeof(T) == typeof(IAnreMapper))
            {
                return (T)_ErzeugeAnrekMapper(istDieDbVerschluesselt);
            }

            // IKdapMapper, IKabpSucheMapper, IBelegSucheMapper, IGutscheinMapper,
            // IGutscheinHistorieMapper and IWarengruppeMapper have no delegate field and no branch
            // in Erzeuge<T>(). They are reachable only through this overload and cannot be
            // redirected by assigning a field.
            if (typeof(T) == typeof(IKdapMapper))
            {
                return (T)_ErzeugeKdapMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IKundSucheMapper))
            {
                return (T)_ErzeugeKundSucheMapper(istDieDbVerschluesselt);
            }

            // IKundMapper, IKundSucheMapper, IAdreMapper and IAnreMapper also appear in the
            // parameterless chain. There no setting is read and the plain delegate is always used,
            // so the two overloads can return different classes for the same interface.
            if (typeof(T) == typeof(IKundMapper))
            {
                return (T)_ErzeugeKundMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IKabpSucheMapper))
            {
                return (T)_ErzeugeKabpSucheMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IBelegSucheMapper))
            {
                return (T)_ErzeugeBelegSucheMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IGutscheinMapper))
            {
                return (T)_ErzeugeGutscheinMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IWarengruppeMapper))
            {
                return (T)_ErzeugeWarengruppeMapper(istDieDbVerschluesselt);
            }

            if (typeof(T) == typeof(IGutscheinHistorieMapper))
            {
                return (T)_ErzeugeGutscheinHistorieMapper(istDieDbVerschluesselt);
            }

            // Reached when T is none of the ten interfaces checked above. The exception message is
            // the type's full name produced by Type.ToString.
            throw new NotSupportedException(typeof(T).ToString());
        }

        /// <summary>
        /// Erzeugt einen Mapper direkt
        /// </summary>
        /// <typeparam name="T">Gewünschter Mapper.</typeparam>
        /// <returns>Die Instanz des Mappers.</returns>
        public static T Erzeuge<T>()
        {
                 // Every check uses exact Type equality, and the interfaces in this chain are all
                 // distinct. At most one branch can match, so the order of branches changes only
                 // how many comparisons run before the match, not the result.
                 if (typeof(T) == typeof(IAausMapper))     		
            {
                // The detour through object is needed because C# does not convert an
                // interface-typed value to an unconstrained T directly. At run time the cast
                // succeeds because the field's Func type guarantees an IAausMapper when T is
                // IAausMapper. A delegate that returns null makes Erzeuge return null.
                return (T)(object)_AausMapper ();
            }
                 
            if (typeof(T) == typeof(IAeanMapper))     		
            {
                return (T)(object)_AeanMapper ();
            }
                 
            if (typeof(T) == typeof(IAeinMapper))     		
            {
                return (T)(object)_AeinMapper ();
            }
                 
            if (typeof(T) == typeof(IAnreMapper))     		
            {
                return (T)(object)_AnreMapper ();
            }
                 
            if (typeof(T) == typeof(IAttrMapper))     		
            {
                return (T)(object)_AttrMapper ();
            }
                 
            if (typeof(T) == typeof(IFiliMapper))     		
            {
                return (T)(object)_FiliMapper ();
            }
                 
            if (typeof(T) == typeof(ILiefMapper))     		
            {
                return (T)(object)_LiefMapper ();
            }
                 
            if (typeof(T) == typeof(IFarbMapper))     		
            {
                return (T)(object)_FarbMapper ();
            }
                 
            if (typeof(T) == typeof(IMatrMapper))     		
            {
                return (T)(object)_MatrMapper ();
            }
                 
            if (typeof(T) == typeof(ITrmkMapper))     		
            {
                return (T)(object)_TrmkMapper ();
            }
            

            #region Wichtige Mapper der Schnittstelle

            // IAbfragenAusfuehrer sits inside the mapper chain but has no counterpart in the
            // two-argument overload. Since branches are mutually exclusive, its position among the
            // others does not affect the result.
            if (typeof(T) == typeof(IAbfragenAusfuehrer))
            {
                return (T)(object)_AbfragenAusfuehrer();
            }

            #endregion

            if (typeof(T)  == typeof(IGrgaMapper))     		
            {
                return (T)(object)_GrgaMapper ();
            }
                 
            if (typeof(T)  == typeof(IMansMapper))     		
            {
                return (T)(object)_MansMapper ();
            }
                 
            if (typeof(T)  == typeof(IWgruMapper))     		
            {
                return (T)(object)_WgruMapper ();
            }
                 
            if (typeof(T)  == typeof(IKursMapper))     		
            {
                return (T)(object)_KursMapper ();
            }
                 
            if (typeof(T)  == typeof(IGrpsMapper))     		
            {
                return (T)(object)_GrpsMapper ();
            }
                 
            if (typeof(T)  == typeof(IRabfMapper))     		
            {
                return (T)(object)_RabfMapper ();
            }
                 
            if (typeof(T)  == typeof(IRabkMapper))     		
            {
                return (T)(object)_RabkMapper ();
            }
                 
            // _MwstMapper, _SaisMapper and _MwkzMapper, invoked in this part of the chain, are
            // among the fields Reset does not reassign. Whatever was last stored in them is still
            // what these branches call after Reset.
            if (typeof(T)  == typeof(IMwstMapper))     		
            {
                return (T)(object)_MwstMapper ();
            }
                 
            if (typeof(T)  == typeof(ISaisMapper))     		
            {
                return (T)(object)_SaisMapper ();
            }
                 
            if (typeof(T)  == typeof(IMandMapper))     		
            {
                return (T)(object)_MandMapper ();
            }
                 
            if (typeof(T)  == typeof(IGebeMapper))     		
            {
                return (T)(object)_GebeMapper ();
            }
                 
            if (typeof(T)  == typeof(IMwkzMapper))     		
            {
                return (T)(object)_MwkzMapper ();
            }
                 
            if (typeof(T)  == typeof(IAgruMapper))     		
            {
                return (T)(object)_AgruMapper ();
            }
                 
            if (typeof(T)  == typeof(IAkvkMapper))     		
            {
                return (T)(object)_AkvkMapper ();
            }
                 
            if (typeof(T)  == typeof(IAkepMapper))     		
            {
                return (T)(object)_AkepMapper ();
            }
                 
            if (typeof(T)  == typeof(IWaerMapper))     		
            {
                return (T)(object)_WaerMapper ();
            }
                 
            if (typeof(T)  == typeof(ITaskMapper))     		
            {
                return (T)(object)_TaskMapper ();
            }
                 
            if (typeof(T)  == typeof(IIsvrMapper))     		
            {
                return (T)(object)_IsvrMapper ();
            }
                 
            if (typeof(T)  == typeof(IIszuMapper))     		
            {
                return (T)(object)_IszuMapper ();
            }
                 
            if (typeof(T)  == typeof(IReqlMapper))     		
            {
                return (T)(object)_ReqlMapper ();
            }
                 
            if (typeof(T)  == typeof(ILandMapper))     		
            {
                return (T)(object)_LandMapper ();
            }
                 
            if (typeof(T)  == typeof(IFkatMapper))     		
            {
                return (T)(object)_FkatMapper ();
            }
                 
            if (typeof(T)  == typeof(IFerlMapper))     		
            {
                return (T)(object)_FerlMapper ();
            }
                 
            if (typeof(T)  == typeof(IFhptMapper))     		
            {
                return (T)(object)_FhptMapper ();
            }
                 
            if (typeof(T)  == typeof(IFuntMapper))     		
            {
                return (T)(object)_FuntMapper ();
            }
                 
            if (typeof(T)  == typeof(IRisiMapper))     		
            {
                return (T)(object)_RisiMapper ();
            }
                 
            if (typeof(T)  == typeof(IWeitMapper))     		
            {
                return (T)(object)_WeitMapper ();
            }
                 
            if (typeof(T)  == typeof(IArtikelInfoMapper))     
            {
                return (T)(object)_ArtikelInfoMapper();
            }

            if (typeof(T)  == typeof(IPrakMapper))     		
            {
                return (T)(object)_PrakMapper ();
            }
                 
            if (typeof(T)  == typeof(IPrapMapper))     		
            {
                return (T)(object)_PrapMapper ();
            }
            // The chain continues without a gap; like every other branch, this one is independent
            // of its neighbours.
            if (typeof(T) == typeof(IFilialVorkommenMapper))
            {
                return (T)(object)_FilialVorkommenMapper();
            }

            if (typeof(T) == typeof(IAeanAnzeigeMapper))
            {
                return (T)(object)_AeanAnzeigeMapper();
            }

            if (typeof(T) == typeof(IArauMapper))
            {
                return (T)(object)_ArauMapper();
            }

            if (typeof(T) == typeof(IArtikelEigenschaftenMapper))
            {
                return (T)(object)_ArtikelEigenschaftenMapper();
            }

            if (typeof(T) == typeof(IAusfuehrerDispoAenderung))
            {
                return (T)(object)_AusfuehrerDispoAenderung();
            }

            // Speziallfall für die ganzen Funktionen, die sehr web-service lastig sind 
            if (typeof(T) == typeof(IDbZugriff))
            {
                // IDbZugriff has no delegate field here, and the request is passed on unchanged to
                // DatenzugriffFabrik.Erzeuge<T>. Whatever that factory returns or throws for
                // IDbZugriff is the result, and Reset does not influence this branch.
                return DatenzugriffFabrik.Erzeuge<T>();
            }

            // No encryption setting is read in this overload, so IKundMapper always comes from
            // _KundMapper here. The two-argument overload may instead return KundEncMapper.
            if (typeof(T) == typeof(IKundMapper))
            {
                return (T)(object)_KundMapper();
            }

            if (typeof(T) == typeof(IKundSucheMapper))
            {
                return (T)(object)_KundSucheMapper();
            }

            // Here IAdreMapper comes from the replaceable _AdreMapper. The two-argument overload
            // constructs AdreMapper or AdrekMapper with new instead.
            if (typeof(T) == typeof(IAdreMapper))
            {
                return (T)(object)_AdreMapper();
            }

            if (typeof(T) == typeof(IAnlaMapper))
            {
                return (T)(object)_AnlaMapper();
            }

            if (typeof(T) == typeof(IBreiMapper))
            {
                return (T)(object)_BreiMapper();
            }

            if (typeof(T) == typeof(IEinlMapper))
            {
                return (T)(object)_EinlMapper();
            }

            if (typeof(T) == typeof(IHochMapper))
            {
                return (T)(object)_HochMapper();
            }

            if (typeof(T) == typeof(IOfarMapper))
            {
                return (T)(object)_OfarMapper();
            }

            if (typeof(T) == typeof(IOkatMapper))
            {
                return (T)(object)_OkatMapper();
            }

            if (typeof(T) == typeof(IOmatMapper))
            {
                return (T)(object)_OmatMapper();
            }

            if (typeof(T) == typeof(ITiefMapper))
            {
                return (T)(object)_TiefMapper();
            }

            if (typeof(T) == typeof(IWassMapper))
            {
                return (T)(object)_WassMapper();
            }

            if (typeof(T) == typeof(IGutaMapper))
            {
                return (T)(object)_GutaMapper();
            }

            if (typeof(T) == typeof(IKdatMapper))
            {
                return (T)(object)_KdatMapper();
            }

            if (typeof(T) == typeof(IKdteMapper))
            {
                return (T)(object)_KdteMapper();
            }

            if (typeof(T) == typeof(IAeikMapper))
            {
                return (T)(object)_AeikMapper();
            }

            // From here to the end of the chain, every delegate except _ServMapper is left
            // untouched by Reset. A stub assigned to _NaplMapper, for instance, stays in effect
            // for later calls.
            if (typeof(T) == typeof(INaplMapper))
            {
                return (T)(object)_NaplMapper();
            }

            if (typeof(T) == typeof(INaenMapper))     		
            {
                return (T)(object)_NaenMapper ();
            }
                 
            if (typeof(T) == typeof(INamaMapper))     		
            {
                return (T)(object)_NamaMapper ();
            }
                 
            if (typeof(T) == typeof(INaprMapper))     		
            {
                return (T)(object)_NaprMapper ();
            }
                 
            if (typeof(T) == typeof(INaveMapper))     		
            {
                return (T)(object)_NaveMapper ();
            }
                 
            if (typeof(T) == typeof(IStkzMapper))     		
            {
                return (T)(object)_StkzMapper ();
            }
            
            if (typeof(T) == typeof(IKondMapper))     		
            {
                return (T)(object)_KondMapper ();
            }
                 
            if (typeof(T) == typeof(IServMapper))     		
            {
                return (T)(object)_ServMapper ();
            }

            // _AmbmMapper is the last branch; it is not reassigned by Reset.
            if (typeof(T) == typeof(IAmbmMapper))
            {
                return (T)(object)_AmbmMapper();
            }

            // Reached for any T outside the chain, including concrete classes such as AausMapper
            // itself, because typeof(AausMapper) differs from typeof(IAausMapper). It is also
            // reached for interfaces served only by the two-argument overload, such as
            // IKdapMapper.
            throw new NotSupportedException(typeof(T).ToString());
        }

        /// <summary>
        /// Prüft, ob die derzeitige Datenbank verschlüsselt ist.
        /// </summary>
        /// <param name="dbZugriff">Datenbankzugriff.</param>
        /// <returns>True, falls die Datenbank verschlüsselt ist, ansonsten false.</returns>
        private static bool _IstDieDbVerschluesselt(GlobaleDefinitionen.ServerParameter serverParameter, IDbZugriff dbZugriff)
        {
            // Any exception thrown while creating, initialising or querying OptiImplementation is
            // caught here and turned into false. Callers of Erzeuge never see a failed lookup as
            // an exception; they get the unencrypted mapper instead.
            try
            {
                // A new OptiImplementation is created on each call, so every two-argument Erzeuge
                // reads the setting again; nothing is cached. It is initialised with dbZugriff
                // before the value is read.
                var optiImplementation = new ElvoNex.Implementationen.OptiImplementation();
                optiImplementation.InitialisiereImplementation(dbZugriff);
                // Asks for a boolean value with key 5010 under the given server parameters and
                // passes false as the default argument. The value returned is used unchanged as
                // the encryption flag for the helper selection in Erzeuge.
                var istDieDbVerschluesselt = optiImplementation.HoleBoolWertMitDefault(serverParameter, 5010, false);
                return istDieDbVerschluesselt;
            }
            catch (Exception fehler)
            {
                // Logs with the caller's UserId, or the literal "User" when UserId is null, and
                // the tag "IPOS". The call sits inside the catch block, so an exception thrown by
                // the logging itself would leave this method and reach Erzeuge.
                LogSchreiber.SchreibeException(fehler, serverParameter.UserId ?? "User", "IPOS");
                // Returning false lets the two-argument Erzeuge go on after a failed lookup by
                // choosing the plain mapper classes.
                return false;
            }
        }

        /// <summary>
        /// Erzeugt für Kdap einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeKdapMapper(bool istDieDbVerschluesselt)
        {
            // Both classes are built with new on every call and neither has a delegate field. This
            // choice cannot be redirected by assigning a field, and Reset does not affect it.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den Adresskopfverschlüsselten Mapper zurück.
                return new KdapEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Adresskopftmapper zurück.
                return new KdapMapper();
            }
        }

        /// <summary>
        /// Erzeugt für Adre einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeAdreMapper(bool istDieDbVerschluesselt)
        {
            // Both branches construct directly and ignore _AdreMapper. Example: with the setting
            // true, Erzeuge<IAdreMapper>(p, db) returns a new AdrekMapper, and the (T) cast in
            // Erzeuge succeeds only if AdrekMapper implements IAdreMapper.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den adressverschlüsselten Mapper zurück.
                return new AdrekMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Adresstmapper zurück.
                return new AdreMapper();
            }
        }

        /// <summary>
        /// Erzeugt für Anre einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeAnrekMapper(bool istDieDbVerschluesselt)
        {
            // Both branches go through delegate fields. After Reset the false branch again yields
            // a new AnreMapper, while the true branch keeps any replacement of _AnrekMapper,
            // because Reset does not reassign that field.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den anredeverschlüsselten Mapper zurück.
                return _AnrekMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Anredemapper zurück.
                return _AnreMapper();
            }
        }

        /// <summary>
        /// Erzeugt für KundSuche einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeKundSucheMapper(bool istDieDbVerschluesselt)
        {
            // The encrypted class is constructed directly, while the plain one comes from
            // _KundSucheMapper. Only the false branch follows a replaced delegate; a stub in
            // _KundSucheMapper has no effect when the setting is true.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den Kundenverschlüsselten Mapper zurück.
                return new KundSucheEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Kundensuchemapper zurück.
                return _KundSucheMapper();
            }
        }

        /// <summary>
        /// Erzeugt für Kund einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeKundMapper(bool istDieDbVerschluesselt)
        {
            // Same split as for the customer search: KundEncMapper is always built with new, and
            // only the unencrypted branch goes through the replaceable _KundMapper field that
            // Reset restores.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den Kundenverschlüsselten Mapper zurück.
                return new KundEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Kundenmapper zurück.
                return _KundMapper();
            }
        }

        /// <summary>
        /// Erzeugt für KabpSucheMapper einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeKabpSucheMapper(bool istDieDbVerschluesselt)
        {
            // Neither KabpSucheEncMapper nor KabpSucheMapper has a field in this class. Both
            // branches create a fresh object per call, and no field assignment alters the choice.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den Kundenbestellpositionenverschlüsselten Mapper zurück.
                return new KabpSucheEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Kundenbestellpositionenmapper zurück.
                return new KabpSucheMapper() ;
            }
        }

        /// <summary>
        /// Erzeugt für BelegSucheMapper einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeBelegSucheMapper(bool istDieDbVerschluesselt)
        {
            // Both branches construct with new, so each call gets a separate BelegSucheEncMapper
            // or BelegSucheMapper. Which one depends only on the flag passed in.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den Belegsucheverschlüsselten Mapper zurück.
                return new BelegSucheEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Belegsuchemapper zurück.
                return new BelegSucheMapper();
            }
        }

        /// <summary>
        /// Erzeugt für GutscheinMapper einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeGutscheinMapper(bool istDieDbVerschluesselt)
        {
            // The flag computed once per Erzeuge call decides the class. With true the caller gets
            // a GutscheinEncMapper, which the (T) cast in Erzeuge requires to implement
            // IGutscheinMapper.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den gutscheinverschlüsselten Mapper zurück.
                return new GutscheinEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Gutscheinmapper zurück.
                return new GutscheinMapper();
            }
        }

        /// <summary>
        /// Erzeugt für GutscheinHistorieMapper einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeGutscheinHistorieMapper(bool istDieDbVerschluesselt)
        {
            // Both branches construct directly, so no field assignment can swap this mapper. With
            // the flag false the result is a new GutscheinHistorieMapper on each call.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den gutscheinhistorieverschlüsselten Mapper zurück.
                return new GutscheinHistorieEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Gutscheinhistoriemapper zurück.
                return new GutscheinHistorieMapper();
            }
        }

        /// <summary>
        /// Erzeugt für WarengruppeMapper einen Mapper.
        /// </summary>
        /// <param name="istDieDbVerschluesselt">True, falls die Datenbank verschlüsselt ist, ansonsten false.</param>
        /// <returns>Der Mapper.</returns>
        private static object _ErzeugeWarengruppeMapper(bool istDieDbVerschluesselt)
        {
            // Same direct-construction pattern: the flag alone chooses WarengruppeEncMapper or
            // WarengruppeMapper. Erzeuge casts the result to T, so the chosen class must implement
            // IWarengruppeMapper.
            if (istDieDbVerschluesselt)
            {
                // Ist die Datenbank verschlüsselt, gib den warengruppeverschlüsselten Mapper zurück.
                return new WarengruppeEncMapper();
            }
            else
            {
                // Ist die Datenbank nicht verschlüsselt, gib den Warengruppemapper zurück.
                return new WarengruppeMapper();
            }
        }

        #endregion DatenMapper



    }
}
