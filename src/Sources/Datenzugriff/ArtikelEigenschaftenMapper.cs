/*
 * Maps ArtikelEigenschaften through the shared DatenMapper base. Every generated SQL statement is
 * set to an empty string and no record column is read, so the type carries only the client number
 * (Mandant) into its save and delete parameters.
 */
using System;
using System.Data;

using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ArtikelEigenschaftenMapper : DatenMapper<ArtikelEigenschaften>, IArtikelEigenschaftenMapper
    {
        #region DatenMapper Members

        protected override void _DefiniereGenerierteSqlStatements()
        {
            this._SqlSelectAlle = @"";

            this._SqlSelectEinen = @"";

            this._SqlDelete = @"";

            this._SqlUpdate = @"";

            this._SqlInsert = @"";
        }

        /// <summary>
        /// Throws ArgumentException for every element, whatever its field values.
        /// </summary>
        protected override void _PruefeSchluesselFelder(ArtikelEigenschaften element)
        {
            throw new ArgumentException();
        }

        #endregion

        #region IDatenMapper Members

        /// <summary>
        /// Reads no column from the record; each call returns a fresh object marked Geaendert.
        /// </summary>
        public override ArtikelEigenschaften ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new ArtikelEigenschaften() { Status = ElementStatus.Geaendert };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(ArtikelEigenschaften element)
        {
            // The only value sent is element.Mandant under @Mandant; the deletion list below is
            // identical.
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", element.Mandant), };
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(ArtikelEigenschaften element)
        {
            return new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", element.Mandant), };
        }

        /// <summary>
        /// Leaves AktuelleFehlermeldungen as it was, because no check runs for this type.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(ArtikelEigenschaften element)
        {
            ;
        }

        #endregion
    }
}
