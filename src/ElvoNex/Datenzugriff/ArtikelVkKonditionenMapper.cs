/*
 * Provides the required data mapper overrides for ArtikelVkKonditionen with no behaviour of its
 * own: there is no key check and no SQL statement, and record mapping as well as the save and
 * delete parameter lists throw NotImplementedException.
 */
using GlobaleDefinitionen;
using System;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelVkKonditionenMapper : DatenMapper<ArtikelVkKonditionen>, IArtikelVkKonditionenMapper
    {
        protected override void _PruefeSchluesselFelder(ArtikelVkKonditionen element) { /* do nothing */ }

        public override ArtikelVkKonditionen ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            throw new NotImplementedException();
        }

        protected override void _DefiniereGenerierteSqlStatements()
        { /* do nothing*/}


        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(ArtikelVkKonditionen element)
        {
            throw new NotImplementedException();
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(ArtikelVkKonditionen element)
        {
            throw new NotImplementedException();
        }
    }
}
