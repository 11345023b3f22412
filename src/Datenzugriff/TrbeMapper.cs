/*
 * Maps trbe rows to Trbe objects, and Trbe objects back to SQL parameters, for the generic
 * DatenMapper base. A record is identified by seven columns: trbe_T_BKOR_Nummer, trbe_key_fili_an,
 * trbe_key_fili_von, trbe_pos_ref, trbe_key_aaus, trbe_mandant and trbe_key_agru. The
 * single-record statements and the delete parameter list all use that set. Beyond the generated
 * statements it offers HoleTransferbestandFuer, which takes its parameters from a TsfArtikel. That
 * query returns matching rows with a positive quantity, newest booking first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TrbeMapper: DatenMapper<Trbe>, ITrbeMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = "SELECT trbe_mandant FROM dbo.trbe WHERE trbe_mandant = @Mandant";
            // The LEFT JOIN keeps trbe rows that have no lsbp match, and a row matching several
            // lsbp rows appears once per match. The T_BKOR number is not filtered, so one article
            // can return several rows. trbe_menge > 0 drops rows with zero or negative quantity.
            _SqlSelectBestand = @"
   SELECT *
     FROM dbo.trbe 
LEFT JOIN dbo.lsbp 
	   ON lsbp_mandant  = trbe_mandant
      AND lsbp_bkor_nummer = trbe_T_BKOR_Nummer
    WHERE trbe_mandant = @Mandant
      AND trbe_key_agru = @KeyAgru
      AND trbe_key_aaus = @KeyAaus
      AND trbe_key_fili_von = @KeyFiliVon
      AND trbe_key_fili_an = @KeyFiliAn
      AND trbe_pos_ref = @PosRef
      AND trbe_menge > 0
 ORDER BY trbe_Buchdatum DESC";
        }

        /// <summary>
        /// Assigned only in _DefiniereZusaetzlicheSqlStatements; HoleTransferbestandFuer depends on
        /// that having run first.
        /// </summary>
        private string _SqlSelectBestand;

        /// <summary>
        /// Passes the article's key parts as parameters. For example, an article with two positive
        /// bookings of 5 and 2 yields two Trbe entries, the later booking first.
        /// </summary>
        public IList<Trbe> HoleTransferbestandFuer(ServerParameter serverParameter, TsfArtikel artikel)
        {
            var abfrageParameter = _ErzeugeDatenparameter(serverParameter, artikel);
            return _FuehreSqlStatementAus(serverParameter, abfrageParameter, _SqlSelectBestand);
        }

        private IDataParameter[] _ErzeugeDatenparameter(ServerParameter serverParameter, TsfArtikel artikel)
        {
            return new[]
                {
                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                    Abfragen.ErzeugeParameter("@KeyAgru", artikel.KeyAgru),
                    Abfragen.ErzeugeParameter("@KeyAaus", artikel.KeyAaus),
                    Abfragen.ErzeugeParameter("@KeyFiliVon", artikel.KeyFiliVon),
                    Abfragen.ErzeugeParameter("@KeyFiliAn", artikel.KeyFiliAn),
                    Abfragen.ErzeugeParameter("@PosRef", artikel.PosRef)
                };
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.trbe WHERE trbe_mandant = @Mandant";

            // Select, update and delete share the same seven-column WHERE clause, so all seven key
            // values must be set for a record to be found.
            _SqlSelectEinen =
                @"SELECT * FROM trbe WHERE trbe_T_BKOR_Nummer = @TrbeTBKORNummer   AND trbe_key_fili_an = @TrbeKeyFiliAn   AND trbe_key_fili_von = @TrbeKeyFiliVon   AND trbe_pos_ref = @TrbePosRef   AND trbe_key_aaus = @TrbeKeyAaus   AND trbe_mandant = @TrbeMandant   AND trbe_key_agru = @TrbeKeyAgru";

            _SqlDelete =
                @"DELETE FROM trbe WHERE trbe_T_BKOR_Nummer = @TrbeTBKORNummer   AND trbe_key_fili_an = @TrbeKeyFiliAn   AND trbe_key_fili_von = @TrbeKeyFiliVon   AND trbe_pos_ref = @TrbePosRef   AND trbe_key_aaus = @TrbeKeyAaus   AND trbe_mandant = @TrbeMandant   AND trbe_key_agru = @TrbeKeyAgru";

            // Only trbe_B_BKOR_Nummer, trbe_Menge, trbe_Buchdatum and trbe_Referenz can change.
            // Altering a key field makes the update hit a different row, or none.
            _SqlUpdate =
                @" UPDATE trbe    SET trbe_B_BKOR_Nummer = @TrbeBBKORNummer,        trbe_Menge = @TrbeMenge,        trbe_Buchdatum = @TrbeBuchdatum,        trbe_Referenz = @TrbeReferenz WHERE trbe_T_BKOR_Nummer = @TrbeTBKORNummer   AND trbe_key_fili_an = @TrbeKeyFiliAn   AND trbe_key_fili_von = @TrbeKeyFiliVon   AND trbe_pos_ref = @TrbePosRef   AND trbe_key_aaus = @TrbeKeyAaus   AND trbe_mandant = @TrbeMandant   AND trbe_key_agru = @TrbeKeyAgru";

            // Inserts all eleven columns including the key, so the element must supply the full
            // key.
            _SqlInsert =
                @"INSERT trbe (trbe_T_BKOR_Nummer, trbe_key_fili_an, trbe_key_fili_von, trbe_pos_ref,   trbe_key_aaus, trbe_mandant, trbe_key_agru, trbe_B_BKOR_Nummer,   trbe_Menge, trbe_Buchdatum, trbe_Referenz) VALUES (@TrbeTBKORNummer, @TrbeKeyFiliAn, @TrbeKeyFiliVon, @TrbePosRef,   @TrbeKeyAaus, @TrbeMandant, @TrbeKeyAgru, @TrbeBBKORNummer,   @TrbeMenge, @TrbeBuchdatum, @TrbeReferenz)";

            _SqlDeleteFuerFilter = "DELETE FROM trbe WHERE trbe_mandant = @Mandant";
        }

        /// <summary>
        /// Checks three of the seven key parts, each of which must be above zero. Zero values in
        /// the remaining key parts pass.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Trbe element)
        {
            if (element.trbe_pos_ref <= 0 || element.trbe_key_aaus <= 0 || element.trbe_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// trbe_B_BKOR_Nummer is read as int?, so that field can hold no value. The new object is
        /// marked Unveraendert.
        /// </summary>
        public override Trbe ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new Trbe();
            element.trbe_t_bkor_nummer = _ErmittleWert<int>(datensatz, "trbe_T_BKOR_Nummer");
            element.trbe_key_fili_an = _ErmittleWert<int>(datensatz, "trbe_key_fili_an");
            element.trbe_key_fili_von = _ErmittleWert<int>(datensatz, "trbe_key_fili_von");
            element.trbe_pos_ref = _ErmittleWert<byte>(datensatz, "trbe_pos_ref");
            element.trbe_key_aaus = _ErmittleWert<byte>(datensatz, "trbe_key_aaus");
            element.trbe_mandant = _ErmittleWert<byte>(datensatz, "trbe_mandant");
            element.trbe_key_agru = _ErmittleWert<int>(datensatz, "trbe_key_agru");
            element.trbe_b_bkor_nummer = _ErmittleWert<int?>(datensatz, "trbe_B_BKOR_Nummer");
            element.trbe_menge = _ErmittleWert<decimal>(datensatz, "trbe_Menge");
            element.trbe_buchdatum = _ErmittleWert<DateTime>(datensatz, "trbe_Buchdatum");
            element.trbe_referenz = _ErmittleWert<string>(datensatz, "trbe_Referenz");
            element.Status = ElementStatus.Unveraendert;
            return element;
        }

        /// <summary>
        /// All eleven values, shared by INSERT and UPDATE; the seven key values feed UPDATE's WHERE
        /// clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Trbe element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@TrbeTBKORNummer", element.trbe_t_bkor_nummer),
                    Abfragen.ErzeugeParameter("@TrbeKeyFiliAn", element.trbe_key_fili_an),
                    Abfragen.ErzeugeParameter("@TrbeKeyFiliVon", element.trbe_key_fili_von),
                    Abfragen.ErzeugeParameter("@TrbePosRef", element.trbe_pos_ref),
                    Abfragen.ErzeugeParameter("@TrbeKeyAaus", element.trbe_key_aaus),
                    Abfragen.ErzeugeParameter("@TrbeMandant", element.trbe_mandant),
                    Abfragen.ErzeugeParameter("@TrbeKeyAgru", element.trbe_key_agru),
                    Abfragen.ErzeugeParameter("@TrbeBBKORNummer", element.trbe_b_bkor_nummer),
                    Abfragen.ErzeugeParameter("@TrbeMenge", element.trbe_menge),
                    Abfragen.ErzeugeParameter("@TrbeBuchdatum", element.trbe_buchdatum),
                    Abfragen.ErzeugeParameter("@TrbeReferenz", element.trbe_referenz)
                };
        }

        /// <summary>
        /// Only the seven key values that the DELETE statement uses.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Trbe element)
        {
            return new IDataParameter[]
                {
                    Abfragen.ErzeugeParameter("@TrbeTBKORNummer", element.trbe_t_bkor_nummer),
                    Abfragen.ErzeugeParameter("@TrbeKeyFiliAn", element.trbe_key_fili_an),
                    Abfragen.ErzeugeParameter("@TrbeKeyFiliVon", element.trbe_key_fili_von),
                    Abfragen.ErzeugeParameter("@TrbePosRef", element.trbe_pos_ref),
                    Abfragen.ErzeugeParameter("@TrbeKeyAaus", element.trbe_key_aaus),
                    Abfragen.ErzeugeParameter("@TrbeMandant", element.trbe_mandant),
                    Abfragen.ErzeugeParameter("@TrbeKeyAgru", element.trbe_key_agru)
                };
        }

        /// <summary>
        /// A new TrbePruefung checks the element, and its result replaces the previous
        /// AktuelleFehlermeldungen.
        /// </summary>
        protected override void _SetzeAktuelleFehlermeldungenFuer(Trbe element)
        {
            AktuelleFehlermeldungen = new TrbePruefung().Pruefe(element);
        }
    }
}
