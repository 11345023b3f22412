using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht Kunden nach Nummer, Kurzbezeichnung oder Name der Adresse, gefiltert und mit Ansprechpartnern.
    /// Gesucht wird in der Hauptadresse, nach <see cref="SucheKundenMitAllenAdressen"/> in allen Adressen.
    /// </summary>
    public class KundSucheMapper : DatenMapper<KundSuche>, IKundSucheMapper
    {
        #region Felder

        private const string _PlatzhalterAdressart = "<<PlatzhalterAdressart>>";
        private const string _NurHauptadresse = " AND adre_ansart = 1";

        private bool _MitAllenAdressen;

        #endregion

        #region Spalten

        /// <summary>Ausdruck der Kurzbezeichnung des Kunden.</summary>
        protected virtual string _SpalteKundKurz
        {
            get { return "kund_kurz"; }
        }

        /// <summary>Tabelle der Adressen.</summary>
        protected virtual string _TabelleAdre
        {
            get { return "adre"; }
        }

        /// <summary>Ausdruck des Namens der Adresse.</summary>
        protected virtual string _SpalteAdreName1
        {
            get { return "adre_name1"; }
        }

        /// <summary>Ausdruck des Namens des Ansprechpartners.</summary>
        protected virtual string _SpalteKdapName
        {
            get { return "kdap_name"; }
        }

        #endregion

        #region Sql-Statements

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = _DefiniereSqlSelectKundenStatement(string.Empty, _SpalteKundKurz, string.Empty);
            _SqlSelectSuchergebnis = _DefiniereSqlSelectKundenStatement("TOP {0}", _SpalteKundKurz, string.Empty)
                .Replace(_PlatzhalterWhere, string.Format("AND (CONVERT(VARCHAR, kund_kund) LIKE @SuchText OR {0} LIKE @SuchText OR {1} LIKE @SuchText)", _SpalteKundKurz, _SpalteAdreName1));
        }

        /// <summary>
        /// Die Kunden des Mandanten, die nicht gelöscht sind, mit ihrer Adresse und, falls angegeben, ihren Ansprechpartnern.
        /// </summary>
        protected string _DefiniereSqlSelectKundenStatement(string top, string name, string joinAnsprechpartner)
        {
            return string.Format(@"
SELECT DISTINCT {0} kund_mandant, kund_key_kund, kund_kund, {1} AS kdap_name
  FROM dbo.kund
  LEFT JOIN dbo.{5} ON adre_mandant = kund_mandant AND adre_key_adre = kund_key_kund AND adre_typ = 2{2}
  {3}
 WHERE kund_mandant = @Mandant
   AND kund_deldat IS NULL
   {4}
 ORDER BY kund_kund, kdap_name", top, name, _PlatzhalterAdressart, joinAnsprechpartner, _PlatzhalterWhere, _TabelleAdre);
        }

        protected override string _PasseStatementAn(string statement)
        {
            return base._PasseStatementAn(statement).Replace(_PlatzhalterAdressart, _MitAllenAdressen ? string.Empty : _NurHauptadresse);
        }

        #endregion

        #region IKundSucheMapper

        /// <summary>
        /// Die folgenden Suchen berücksichtigen alle Adressen der Kunden, nicht nur die Hauptadresse.
        /// </summary>
        public void SucheKundenMitAllenAdressen()
        {
            _MitAllenAdressen = true;
        }

        /// <summary>
        /// Begrenzt <see cref="DatenMapper{T}.HoleAlle"/> und <see cref="DatenMapper{T}.HoleAlleFuerFilter"/> auf die Anzahl Treffer.
        /// </summary>
        public void AendereSqlSelectAlleEigenschaft(int maximaleAnzahlTreffer)
        {
            _SqlSelectAlle = _DefiniereSqlSelectKundenStatement("TOP " + maximaleAnzahlTreffer, _SpalteKundKurz, string.Empty);
        }

        /// <summary>
        /// Die Kunden für die Filterkriterien; mit Ansprechpartner eine Zeile je Ansprechpartner mit dessen Namen,
        /// sonst eine je Kunde mit der Kurzbezeichnung.
        /// </summary>
        public ObservableCollection<KundSuche> HoleKundenFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterien, int maximaleAnzahlTreffer, bool hatAnsprechpartner)
        {
            string statement = hatAnsprechpartner
                ? _DefiniereSqlSelectKundenStatement("TOP " + maximaleAnzahlTreffer, _SpalteKdapName, "INNER JOIN dbo.kdap ON kdap_mandant = kund_mandant AND kdap_key_kund = kund_key_kund AND kdap_deldat IS NULL")
                : _DefiniereSqlSelectKundenStatement("TOP " + maximaleAnzahlTreffer, _SpalteKundKurz, string.Empty);
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, statement);
        }

        #endregion

        #region Datenobjekt

        public override KundSuche ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new KundSuche
            {
                kund_mandant = _ErmittleWert<byte>(datensatz, "kund_mandant"),
                kund_key_kund = _ErmittleWert<int>(datensatz, "kund_key_kund"),
                kund_kund = _ErmittleWert<decimal>(datensatz, "kund_kund"),
                kdap_name = _ErmittleWert<string>(datensatz, "kdap_name"),
                Status = ElementStatus.Unveraendert
            };
        }

        #endregion
    }
}
