/*
 * Maps rows of dbo.rabm to Rabm objects for the DatenMapper base. A row is identified by position,
 * type, the two key_ fields and the mandant. The full list and the short list run the same query,
 * limited to one mandant. Its key check is stricter than the one for rabf and also rejects an
 * rabm_key_aaus of 0.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabmMapper : DatenMapper<Rabm>, IRabmMapper
    {

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.rabm WHERE rabm_mandant = @Mandant";
            // Identical to the full list, so both return every column of every row for the given
            // mandant.
            _SqlSelectKurzliste = "SELECT * FROM dbo.rabm WHERE rabm_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.rabm WHERE rabm_posnr = @RabmPosnr   AND rabm_typ = @RabmTyp   AND rabm_key_aaus = @RabmKeyAaus   AND rabm_key_rabk = @RabmKeyRabk   AND rabm_mandant = @RabmMandant";
            _SqlDelete = "DELETE FROM dbo.rabm WHERE rabm_posnr = @RabmPosnr   AND rabm_typ = @RabmTyp   AND rabm_key_aaus = @RabmKeyAaus   AND rabm_key_rabk = @RabmKeyRabk   AND rabm_mandant = @RabmMandant";
            // Only aktiv, abmenge and rabatt change; the key columns stay in the WHERE clause, so
            // an update cannot alter them.
            _SqlUpdate = " UPDATE dbo.rabm    SET rabm_aktiv = @RabmAktiv,        rabm_abmenge = @RabmAbmenge,        rabm_rabatt = @RabmRabatt WHERE rabm_posnr = @RabmPosnr   AND rabm_typ = @RabmTyp   AND rabm_key_aaus = @RabmKeyAaus   AND rabm_key_rabk = @RabmKeyRabk   AND rabm_mandant = @RabmMandant";
            _SqlInsert = "INSERT dbo.rabm (rabm_posnr, rabm_typ, rabm_key_aaus, rabm_key_rabk,   rabm_mandant, rabm_aktiv, rabm_abmenge, rabm_rabatt) VALUES (@RabmPosnr, @RabmTyp, @RabmKeyAaus, @RabmKeyRabk,   @RabmMandant, @RabmAktiv, @RabmAbmenge, @RabmRabatt)";
        }

        protected override void _PruefeSchluesselFelder(Rabm element)
        {
            // A position, key_aaus or mandant of 0, or a blank type, throws an ArgumentException;
            // rabm_key_rabk is not checked.
            if (element.rabm_posnr <= 0 || string.IsNullOrWhiteSpace(element.rabm_typ)
                || element.rabm_key_aaus <= 0 || element.rabm_mandant <= 0)
            { throw new ArgumentException(); }
        }

        public override Rabm ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var elm = new Rabm();
            elm.rabm_posnr = _ErmittleWert<byte>(datensatz, "rabm_posnr");
            elm.rabm_typ = _ErmittleWert<string>(datensatz, "rabm_typ");
            elm.rabm_key_aaus = _ErmittleWert<byte>(datensatz, "rabm_key_aaus");
            elm.rabm_key_rabk = _ErmittleWert<int>(datensatz, "rabm_key_rabk");
            elm.rabm_mandant = _ErmittleWert<byte>(datensatz, "rabm_mandant");
            elm.rabm_aktiv = _ErmittleWert<bool?>(datensatz, "rabm_aktiv");
            // rabm_abmenge and rabm_rabatt are both read as decimal; only rabm_aktiv is nullable.
            elm.rabm_abmenge = _ErmittleWert<decimal>(datensatz, "rabm_abmenge");
            elm.rabm_rabatt = _ErmittleWert<decimal>(datensatz, "rabm_rabatt");

            elm.Status = ElementStatus.Dirty;
            return elm;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rabm element)
        {
            // Eight parameters serve INSERT and UPDATE alike; the UPDATE uses the five key
            // parameters only in its WHERE clause.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabmPosnr", element.rabm_posnr),
				Abfragen.ErzeugeParameter("@RabmTyp", element.rabm_typ),
				Abfragen.ErzeugeParameter("@RabmKeyAaus", element.rabm_key_aaus),
				Abfragen.ErzeugeParameter("@RabmKeyRabk", element.rabm_key_rabk),
				Abfragen.ErzeugeParameter("@RabmMandant", element.rabm_mandant),
				Abfragen.ErzeugeParameter("@RabmAktiv", element.rabm_aktiv),
				Abfragen.ErzeugeParameter("@RabmAbmenge", element.rabm_abmenge),
				Abfragen.ErzeugeParameter("@RabmRabatt", element.rabm_rabatt)
			};
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rabm element)
        {
            // Exactly the five key columns named in the DELETE text.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabmPosnr", element.rabm_posnr),
				Abfragen.ErzeugeParameter("@RabmTyp", element.rabm_typ),
				Abfragen.ErzeugeParameter("@RabmKeyAaus", element.rabm_key_aaus),
				Abfragen.ErzeugeParameter("@RabmKeyRabk", element.rabm_key_rabk),
				Abfragen.ErzeugeParameter("@RabmMandant", element.rabm_mandant)
			};
        }
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rabm element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new RabmPruefung run on this
            // element.
            AktuelleFehlermeldungen = new RabmPruefung().Pruefe(element);
        }
    }
}
