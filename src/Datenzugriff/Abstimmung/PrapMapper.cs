/*
 * Maps rows of dbo.prap, the positions stored under a prak key, to Prap objects for the
 * DatenMapper base. A row is identified by the pair prap_key_prak and prap_posnr, so select,
 * update and delete all filter on both parameters. The key check demands only a position number
 * above zero. Filtered reads use an extra sorted query, so positions come back grouped by their
 * prak key and in position order.
 */
using System.Collections.Generic;
using System;
using GlobaleDefinitionen;
using System.Collections.ObjectModel;
using System.Data;




namespace ElvoNex.Datenzugriff
{

    public class PrapMapper : DatenMapper<Prap>, IPrapMapper
    {
        /// <summary>
        /// Used instead of the base query for filtered reads. The &lt;&lt;PlatzhalterWhere&gt;&gt;
        /// marker is left in the text for _HoleAlleFuerFilter, and ORDER BY fixes the row order,
        /// e.g. key 1 pos 1, key 1 pos 2, key 2 pos 1.
        /// </summary>
        private string _SqlSelectAllSortiert;

        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT * FROM dbo.prap ";
            _SqlSelectAllSortiert = "SELECT * FROM dbo.prap <<PlatzhalterWhere>> ORDER BY prap_key_prak, prap_posnr";
        }

        /// <summary>
        /// Overrides the filtered read only to hand the sorted query to the base helper; server
        /// parameters and filter criteria pass through unchanged.
        /// </summary>
        public override ObservableCollection<Prap> HoleAlleFuerFilter(ServerParameter serverParameter,
                                                                        IList<Filterkriterium> filterkriterien)
        {
            return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAllSortiert);
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.prap ";
            _SqlSelectEinen = "SELECT * FROM dbo.prap WHERE prap_key_prak = @PrapKeyPrak   AND prap_posnr = @PrapPosnr";
            _SqlDelete = "DELETE FROM dbo.prap WHERE prap_key_prak = @PrapKeyPrak   AND prap_posnr = @PrapPosnr";
            // Only description, discount and the two flags are set. Both key columns appear only
            // in the WHERE clause, so an update cannot move a position to another number or key.
            _SqlUpdate = " UPDATE dbo.prap    SET prap_bez = @PrapBez,        prap_rabatt = @PrapRabatt,        prap_additiv = @PrapAdditiv,        prap_aktiv = @PrapAktiv WHERE prap_key_prak = @PrapKeyPrak   AND prap_posnr = @PrapPosnr";
            _SqlInsert = "INSERT dbo.prap (prap_key_prak, prap_posnr, prap_bez, prap_rabatt,   prap_additiv, prap_aktiv) VALUES (@PrapKeyPrak, @PrapPosnr, @PrapBez, @PrapRabatt,   @PrapAdditiv, @PrapAktiv)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.prap ";
        }

        protected override void _PruefeSchluesselFelder(Prap element)
        {
            // A position number of 0 throws an ArgumentException without a message; prap_key_prak
            // is not checked here.
            if (element.prap_posnr <= 0) { throw new ArgumentException(); }
        }

        public override Prap ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var elm = new Prap();
            elm.prap_key_prak = _ErmittleWert<int>(datensatz, "prap_key_prak");
            elm.prap_posnr = _ErmittleWert<byte>(datensatz, "prap_posnr");
            elm.prap_bez = _ErmittleWert<string>(datensatz, "prap_bez");
            elm.prap_rabatt = _ErmittleWert<decimal>(datensatz, "prap_rabatt");
            elm.prap_additiv = _ErmittleWert<bool>(datensatz, "prap_additiv");
            // prap_aktiv is the only field of a position read as nullable, matching the nullable
            // aktiv column that the discount temp table also uses.
            elm.prap_aktiv = _ErmittleWert<bool?>(datensatz, "prap_aktiv");

            elm.Status = ElementStatus.Dirty;
            return elm;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Prap element)
        {
            // The UPDATE text also uses all six parameters, with the two key parameters only in
            // its WHERE clause.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@PrapKeyPrak", element.prap_key_prak),
				Abfragen.ErzeugeParameter("@PrapPosnr", element.prap_posnr),
				Abfragen.ErzeugeParameter("@PrapBez", element.prap_bez),
				Abfragen.ErzeugeParameter("@PrapRabatt", element.prap_rabatt),
				Abfragen.ErzeugeParameter("@PrapAdditiv", element.prap_additiv),
				Abfragen.ErzeugeParameter("@PrapAktiv", element.prap_aktiv)
			};
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Prap element)
        {
            return new [] 
			{
				Abfragen.ErzeugeParameter("@PrapKeyPrak", element.prap_key_prak),
				Abfragen.ErzeugeParameter("@PrapPosnr", element.prap_posnr)
			};
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Prap element)
        {
            AktuelleFehlermeldungen = new PrapPruefung().Pruefe(element);
        }
    }
}
