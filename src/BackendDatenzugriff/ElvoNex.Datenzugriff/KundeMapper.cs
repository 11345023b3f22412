/*
 * Builds Kunde objects by combining a customer row, read through the KundMapper, with that
 * customer's addresses, loaded through the AdreMapper. The class overrides hooks of DatenMapper.
 * It supplies the SQL that selects all customers of a Mandant and soft-deletes one customer. It
 * also builds each object, checks the key fields and creates the delete parameters. Every Kunde
 * built this way runs its own address query, filtered by address type 2 and the customer key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KundeMapper : DatenMapper<Kunde>, IKundeMapper
    {
        /// <summary>
        /// Address type that must match when loading a customer's addresses.
        /// </summary>
        private const int _AdressTyp = 2;
        private readonly IKundMapper _KundMapper;
        private readonly IAdreMapper _AdreMapper;

        public KundeMapper()
            :this(new AbfragenAusfuehrer(), new KundMapper(), new AdreMapper())
        {
        }

        public KundeMapper(IAbfragenAusfuehrer abfragenAusfuehrer, IKundMapper kundMapper, IAdreMapper adreMapper)
        {
            Abfragen = abfragenAusfuehrer;
            _KundMapper = kundMapper;
            _AdreMapper = adreMapper;
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The delete is a soft delete that stamps kund_deldat with the server time and the
            // editor; because of the kund_deldat IS NULL condition, repeating it on an already
            // deleted row changes nothing.
            _SqlDelete = " UPDATE dbo.kund    SET kund_deldat = GETDATE(),        kund_deleditor = @Editor WHERE kund_mandant = @Mandant   AND kund_key_kund = @KeyKund   AND kund_deldat IS NULL";

            // There is no kund_deldat condition, so rows already marked as deleted are selected as
            // well.
            _SqlSelectAlle = " SELECT kund.*  FROM dbo.kund  WHERE kund_mandant = @Mandant";
        }

        public override Kunde ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var kund = _KundMapper.ErzeugeDatenObjektAus(datensatz);

            // Runs one more query per customer row, so reading N customers issues N address
            // queries.
            var adressen = _HoleAlleAdressen(kund.kund_key_kund);

            var kunde = new Kunde();
            kunde.Kundendaten = kund;
            kunde.Adressen = new ObservableCollection<Adre>(adressen);

            return kunde;
        }

        private IEnumerable<Adre> _HoleAlleAdressen(int keyKund)
        {
            var filterkriterien = _ErstelleFilterkriterien(keyKund);

            return _AdreMapper.HoleAlleMitBezeichnungFuerFilter(_ServerParameter, filterkriterien);
        }

        private List<Filterkriterium> _ErstelleFilterkriterien(int keyKund)
        {
            // Both criteria are joined with And, so for customer key 15 the filter is adre_typ = 2
            // and adre_key_adre = 15.
            var filterkriterien = new List<Filterkriterium>
            {
                new Filterkriterium()
                {
                    Tabellenfeld = "adre_typ",
                    Operator = Operator.Gleich,
                    Wert = _AdressTyp,
                    Filtertyp = Filtertyp.And,
                },
                new Filterkriterium()
                {
                    Tabellenfeld = "adre_key_adre",
                    Operator = Operator.Gleich,
                    Wert = keyKund,
                    Filtertyp = Filtertyp.And,
                }
            };

            return filterkriterien;
        }

        protected IList<Adre> _HoleAdressenNachAnschriftart(int anschriftsart)
        {
            var ergebnis = new List<Adre>();
            // Loads every address and filters by adre_ansart in memory rather than in SQL.
            foreach (var adre in _AdreMapper.HoleAlle(_ServerParameter).Where(adre => adre.adre_ansart == anschriftsart))
            {
                ergebnis.Add(adre);
            }
            
            return ergebnis;
        }

        protected override void _PruefeSchluesselFelder(Kunde element)
        {
            // Only the Mandant is checked; a value of 0 or less raises ArgumentException.
            if (element.Kundendaten.kund_mandant <= 0)
            {
                throw new System.ArgumentException();
            }
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kunde element)
        {
            // The parameter names match the placeholders in _SqlDelete; the editor comes from the
            // server parameters, not from the customer.
            return new[]
            {
                Abfragen.ErzeugeParameter("@Editor", _ServerParameter.Editor),
                Abfragen.ErzeugeParameter("@Mandant", element.Kundendaten.kund_mandant),
                Abfragen.ErzeugeParameter("@KeyKund", element.Kundendaten.kund_key_kund),
            };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kunde element)
        {
            throw new System.NotImplementedException();
        }

        public Kund ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlenHat(ServerParameter parameter, int kundKeyKund)
        {
            var kund = _KundMapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(parameter, kundKeyKund);
            // If the lookup finds nothing and returns null, an empty Kund is returned, so callers
            // never receive null.
            return kund ?? new Kund();
        }
    }
}
