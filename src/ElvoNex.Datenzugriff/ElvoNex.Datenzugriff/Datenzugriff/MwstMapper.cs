/*
 * Maps rows of the dbo.mwst table to Mwst objects and back for one mandant, on top of the
 * DatenMapper base that runs the SQL strings defined here. Two override groups fill the statement
 * fields. The generated group holds the key-based select, insert, update and delete. The
 * additional group adds queries that keep, per mandant, land and key, only the row whose mwst_ab
 * is the latest one before the current server time. The two single-row lookups first store the
 * passed ServerParameter in a field, because the parameter builders read the mandant from that
 * field rather than from an argument.
 */
using ElvoNex.Datenzugriff.Kern.Basis;
using ElvoNex.Datenzugriff.Kern.Datenbankabstraktion;
using GlobaleDefinitionen.Basis.Backend;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class MwstMapper : DatenMapper<Mwst>, IMwstMapper
    {
        #region Felder
        private ServerParameter _AktuelleServerParameter;
        /// <summary>
        /// Assigned in _DefiniereZusaetzlicheSqlStatements and stays null until that override has
        /// run.
        /// </summary>
        private string _SqlSelectMwStFuerLandUndKey;
        private string _SqlSelectMwStFuerMandant;
        /// <summary>
        /// Rebuilt on every call of HoleFuerMandantUndMwkzTyp by appending a type filter to the
        /// mandant statement.
        /// </summary>
        private string _SqlSelectMwStFuerMandantUndMwkzTyp;
        #endregion

        #region Öffentliche Methoden
        public ObservableCollection<Mwst> HoleFuerLand(  ServerParameter serverParameter,
                                                         string          land)
        {
            // Both criteria are combined, and mwst_ab <= now keeps older rates as well as the
            // current one. For example, rows that started three years ago and one month ago both
            // come back, while a row starting next week does not.
            var filterliste = new List<Filterkriterium>()
                                      {
                                          new Filterkriterium {Tabellenfeld = "mwst_land", 
                                                               Operator     = Operator.Gleich, 
                                                               Wert         = land},
                                          new Filterkriterium {Tabellenfeld = "mwst_ab", 
                                                               Operator     = Operator.KleinerGleich, 
                                                               Wert         = DatumsHelper.Jetzt()}
                                      };

            return HoleAlleFuerFilter(serverParameter, filterliste);
        }

        public Mwst HoleFuerLandUndKey(ServerParameter serverParameter,
                                       string land,
                                       short  keyMwkz)
        {
            // Must be set before _ErstelleParameterListe runs below, because that builder reads
            // the mandant from this field.
            _AktuelleServerParameter = serverParameter;

            // SingleOrDefault yields null when no rate row qualifies, and it throws when more than
            // one does.
            return _HoleElementeFuer(serverParameter,
                             _SqlSelectMwStFuerLandUndKey,
                             _ErstelleParameterListe(land, keyMwkz))
                   .SingleOrDefault();
        }

        public Mwst HoleFuerMandantUndMwkzTyp(ServerParameter serverParameter,
                                              short mwkzTyp)
        {
            _AktuelleServerParameter = serverParameter;
            // The mandant statement ends with a line break, so the appended AND clause starts on
            // its own line after the subquery's closing bracket. Rates without a matching mwkz row
            // carry NULL in mwkz_mwst_typ and so never match a type.
            _SqlSelectMwStFuerMandantUndMwkzTyp = _SqlSelectMwStFuerMandant + "AND mwkz_mwst_typ = @MwkzTyp";

            return _HoleElementeFuer(serverParameter,
                                     _SqlSelectMwStFuerMandantUndMwkzTyp,
                                     _ErstelleParameterListeFuerMandant(mwkzTyp))
                                     .SingleOrDefault();
        }

        public ObservableCollection<Mwst> HoleFuerMandant(ServerParameter serverParameter)
        {
                // No parameter list is passed and _AktuelleServerParameter is left unchanged;
                // binding of @Mandant is left to _FuehreSqlStatementAus.
                return _FuehreSqlStatementAus(serverParameter, _SqlSelectMwStFuerMandant);
        }
        #endregion

        #region Protected Methoden
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Returns only the mwst_mandant column for each row of the mandant.
            _SqlSelectKurzliste = @"SELECT mwst_mandant FROM dbo.mwst WHERE mwst_mandant = @Mandant";

            // The subquery finds, for each candidate row, the newest mwst_ab of the same mandant,
            // land and key that lies strictly before GETDATE(). With rates starting a year ago and
            // a week ago, only the week-old one is returned, and a rate starting tomorrow is
            // ignored.
            _SqlSelectMwStFuerLandUndKey = @"
SELECT * 
FROM dbo.mwst a 
WHERE mwst_mandant = @Mandant
  AND mwst_land = @Land 
  AND mwst_key_mwkz = @KeyMwkz 
  AND mwst_ab = (SELECT MAX(mwst_ab) 
                 FROM dbo.mwst b 
                 WHERE b.mwst_mandant = a.mwst_mandant
                   AND b.mwst_land = a.mwst_land 
                   AND b.mwst_key_mwkz = a.mwst_key_mwkz
                   AND b.mwst_ab < GETDATE())
";

            // The join with mans on mandant and land keeps only rates of the mandant's own land.
            // The LEFT JOIN on mwkz keeps rates without a mwkz entry and gives them a NULL
            // mwkz_mwst_typ. The subquery applies the same newest-before-now rule as the land and
            // key query.
            _SqlSelectMwStFuerMandant = @"
SELECT mwst.*, mwkz_mwst_typ
  FROM dbo.mwst
  JOIN dbo.mans 
    ON mans_mandant = mwst_mandant
   AND mans_land = mwst_land
  LEFT JOIN dbo.mwkz 
    ON mwkz_mandant = mwst_mandant
   AND mwkz_key_mwkz = mwst_key_mwkz
 WHERE mwst_mandant = @Mandant
   AND mwst_ab = (SELECT MAX(mwst_ab)
                    FROM dbo.mwst b 
                   WHERE b.mwst_mandant = mwst.mwst_mandant
                     AND b.mwst_land = mwst.mwst_land 
                     AND b.mwst_key_mwkz = mwst.mwst_key_mwkz
                     AND b.mwst_ab < GETDATE())
";
        }

        protected override Mwst _AktualisiereDatenobjektAus(IDataRecord datensatz,
                                                            Mwst        element)
        {
            // Reads the extra column that _SqlSelectMwStFuerMandant adds through its join;
            // ErzeugeDatenObjektAus does not set it.
            element.mwkz_mwst_typ = _ErmittleWert<short>(datensatz, "mwkz_mwst_typ");

            return element;
        }

        protected IDataParameter[] _ErstelleParameterListe(string land,
                                                           short keyMwkz)
        {
            // The three names must match the placeholders in _SqlSelectMwStFuerLandUndKey.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@Mandant", _AktuelleServerParameter.Mandant),
                       Abfragen.ErzeugeParameter("@Land", land),
                       Abfragen.ErzeugeParameter("@KeyMwkz", keyMwkz)
                   };
        }

        protected IDataParameter[] _ErstelleParameterListeFuerMandant(short mwkzTyp)
        {
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@Mandant", _AktuelleServerParameter.Mandant),
                       Abfragen.ErzeugeParameter("@MwkzTyp", mwkzTyp)
                   };
        }
        #endregion

        #region Generierter Code
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Mandant-scoped statements bind @Mandant, while the key-based ones use the
            // @Mwst-prefixed names filled from the element by the builders below.
            _SqlSelectAlle = @"SELECT * FROM dbo.mwst WHERE mwst_mandant = @Mandant";
            
            // Mandant, key, mwst_ab and land together identify one row here, in the delete and in
            // the update's WHERE clause.
            _SqlSelectEinen = @"SELECT * FROM dbo.mwst WHERE mwst_mandant = @MwstMandant 
  AND mwst_key_mwkz = @MwstKeyMwkz 
  AND mwst_ab = @MwstAb 
  AND mwst_land = @MwstLand";
            
            _SqlDelete = @"DELETE FROM dbo.mwst WHERE mwst_mandant = @MwstMandant 
  AND mwst_key_mwkz = @MwstKeyMwkz 
  AND mwst_ab = @MwstAb 
  AND mwst_land = @MwstLand";
            
            // Only the rate, the editor fields and the account column change. The four key columns
            // stay fixed, so this statement cannot move a rate to another start day.
            _SqlUpdate = @" UPDATE dbo.mwst
   SET mwst_proz = @MwstProz,
       mwst_editor = @MwstEditor,
       mwst_editdat = @MwstEditdat,
       mwst_datev_Fibukonto = @MwstDatevFibukonto
 WHERE mwst_mandant = @MwstMandant 
  AND mwst_key_mwkz = @MwstKeyMwkz 
  AND mwst_ab = @MwstAb 
  AND mwst_land = @MwstLand";
            
            _SqlInsert = @"INSERT dbo.mwst (mwst_mandant, mwst_key_mwkz, mwst_ab, mwst_land, 
  mwst_proz, mwst_editor, mwst_editdat, mwst_datev_Fibukonto)
VALUES (@MwstMandant, @MwstKeyMwkz, @MwstAb, @MwstLand, 
  @MwstProz, @MwstEditor, @MwstEditdat, @MwstDatevFibukonto)";

            // As written, it targets every mwst row of the mandant.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.mwst WHERE mwst_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Mwst element)
        {
            // mwst_ab is not checked, and a land made only of spaces fails like an empty one.
            if(element.mwst_mandant <= 0 || element.mwst_key_mwkz <= 0 || string.IsNullOrWhiteSpace(element.mwst_land))
            {
                throw new ArgumentException();
            }
        }

        public override Mwst ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Mwst();
            element.mwst_mandant = _ErmittleWert<byte>(datensatz, "mwst_mandant");
            element.mwst_key_mwkz = _ErmittleWert<short>(datensatz, "mwst_key_mwkz");
            element.mwst_ab = _ErmittleWert<DateTime>(datensatz, "mwst_ab");
            element.mwst_land = _ErmittleWert<string>(datensatz, "mwst_land");
            element.mwst_proz = _ErmittleWert<decimal>(datensatz, "mwst_proz");
            element.mwst_editor = _ErmittleWert<short>(datensatz, "mwst_editor");
            element.mwst_editdat = _ErmittleWert<DateTime>(datensatz, "mwst_editdat");
            // The column name uses a capital F, as in the SQL, while the property is all lower
            // case.
            element.mwst_datev_fibukonto = _ErmittleWert<string>(datensatz, "mwst_datev_Fibukonto");
            // Marks the object as coming from the database rather than newly created.
            element.Status = ElementStatus.DatenAusDatenbankGeladen;

            return element;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Mwst element)
        {
            // These names serve both _SqlInsert and _SqlUpdate; the update uses all eight, four of
            // them only in its WHERE clause.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@MwstMandant", element.mwst_mandant),
                       Abfragen.ErzeugeParameter("@MwstKeyMwkz", element.mwst_key_mwkz),
                       Abfragen.ErzeugeParameter("@MwstAb", element.mwst_ab),
                       Abfragen.ErzeugeParameter("@MwstLand", element.mwst_land),
                       Abfragen.ErzeugeParameter("@MwstProz", element.mwst_proz),
                       Abfragen.ErzeugeParameter("@MwstEditor", element.mwst_editor),
                       Abfragen.ErzeugeParameter("@MwstEditdat", element.mwst_editdat),
                       Abfragen.ErzeugeParameter("@MwstDatevFibukonto", element.mwst_datev_fibukonto),
                   };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Mwst element)
        {
            // Holds only the four key columns, matching the WHERE clause of _SqlDelete and
            // _SqlSelectEinen.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@MwstMandant", element.mwst_mandant),
                       Abfragen.ErzeugeParameter("@MwstKeyMwkz", element.mwst_key_mwkz),
                       Abfragen.ErzeugeParameter("@MwstAb", element.mwst_ab),
                       Abfragen.ErzeugeParameter("@MwstLand", element.mwst_land),
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Mwst element)
        {
            // Replaces the previous messages with the result of a fresh MwstPruefung for this
            // element.
            AktuelleFehlermeldungen = new MwstPruefung().Pruefe(element);
        }

        #endregion
    }
}
