/*
 * Declares the mapper for TsfArtikel objects behind the ITsfEinzelbuchungMapper interface. It ties
 * them to the generic DatenMapper base through that base's overrides for turning a record into an
 * object, checking key fields, building save and delete parameters and defining generated SQL.
 */
using System.Data;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class TsfEinzelbuchungMapper : DatenMapper<TsfArtikel>, ITsfEinzelbuchungMapper
    {
        protected override void _PruefeSchluesselFelder(TsfArtikel element)
        {
            throw new System.NotImplementedException();
        }

        public override TsfArtikel ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new System.NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(TsfArtikel element)
        {
            throw new System.NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(TsfArtikel element)
        {
            throw new System.NotImplementedException();
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            
        }
    }
}
