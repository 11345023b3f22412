/*
 * Provides a read-only search over dbo.grps for a size run and an optional size within it,
 * returning GroesseSuche objects with position, size and grps_druck values. HoleSuchergebnis
 * splits the search text and tries an exact size match first. When that gives no single hit, it
 * falls back to the run's sizes in position order. Both queries get the hit limit inserted into a
 * TOP clause. The key check and both parameter lists throw NotSupportedException, so any save or
 * delete that reaches them fails.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.ObjectModel;
using System.Data;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Groessengang/Groesse-Paare 
    /// auf die Datenbank.
    /// 
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse für die Groessensuche 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// </summary>
    public class GroesseSucheMapper : DatenMapper<GroesseSuche>, IGroesseSucheMapper
    {
        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.grps WHERE grps_mandant = @Mandant";
            // {0} receives the hit limit through string.Format, and rows come back ordered by
            // grps_pos_ref.
            _SqlSelectSuchergebnisOhneGroesse = @"SELECT TOP {0} grps_pos_ref, grps_groesse, grps_druck FROM dbo.grps WHERE grps_mandant = @Mandant and grps_gg = @Groessengang order by grps_pos_ref";
            // Also matches the size exactly; this query has no ORDER BY.
            _SqlSelectSuchergebnis = @"SELECT TOP {0} grps_pos_ref, grps_groesse, grps_druck FROM dbo.grps WHERE grps_mandant = @Mandant and grps_gg = @Groessengang and grps_groesse=@Groesse";

		}

        /// <summary>
        /// Format text for the fallback query, assigned in _DefiniereGenerierteSqlStatements.
        /// </summary>
        private string _SqlSelectSuchergebnisOhneGroesse;

        public override ObservableCollection<GroesseSuche> HoleSuchergebnis(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string filter = "")
        {
            _PruefeServerParameter(serverParameter);

            // The text is split into size run (grga) and size (groesse); the exact search runs
            // only when a size was found.
            var bearbeiterErgebnis = new GroessengangGroesseBearbeiter().ZerlegeEingabe(suchText);

            if (bearbeiterErgebnis.groesse != null)
            {
                IDataParameter[] parameter = {Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), Abfragen.ErzeugeParameter("@Groessengang", bearbeiterErgebnis.grga), Abfragen.ErzeugeParameter("@Groesse", bearbeiterErgebnis.groesse) };
                var ergebniss = _FuehreSqlStatementAus(serverParameter, parameter, string.Format(_SqlSelectSuchergebnis, maximaleAnzahlTreffer));

                // Only a single hit counts as exact; zero or several hits fall through to the
                // fallback.
                if (ergebniss.Count == 1)
                {
                    return ergebniss;
                }
            }

            // Fallback that returns up to maximaleAnzahlTreffer sizes of the run. For example, a
            // limit of 20 yields SELECT TOP 20, sorted by grps_pos_ref.
            IDataParameter[] parameter1 = { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant), Abfragen.ErzeugeParameter("@Groessengang", bearbeiterErgebnis.grga) };
            return _FuehreSqlStatementAus(serverParameter, parameter1, string.Format(_SqlSelectSuchergebnisOhneGroesse, maximaleAnzahlTreffer));
        }

        /// <summary>
        /// Reads only the three columns both search queries return; no status is set here.
        /// </summary>
        public override GroesseSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new GroesseSuche()
                   {
                        grps_pos_ref = _ErmittleWert<byte>(datensatz, "grps_pos_ref"), 
                        grps_groesse = _ErmittleWert<string>(datensatz, "grps_groesse"),
                        grps_druck = _ErmittleWert<string>(datensatz, "grps_druck"),
                };
        }

        /// <summary>
        /// Not supported; the two parameter lists below throw the same way.
        /// </summary>
        protected override void _PruefeSchluesselFelder(GroesseSuche element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GroesseSuche element)
        {
            throw new NotSupportedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GroesseSuche element)
        {
            throw new NotSupportedException();
        }
    }
}
