/*
 * Maps rows of dbo.rabf to Rabf objects for the DatenMapper base. A row is identified by five
 * columns (position, type, the two key_ fields and the mandant), and select, update and delete all
 * filter on these. The list query and the filter delete take only an @Mandant parameter. Before
 * use, the key check rejects a zero position, a blank type or a mandant of 0, and the validation
 * messages come from RabfPruefung.
 */
using System;
using System.Data;
using GlobaleDefinitionen;


namespace ElvoNex.Datenzugriff
{
    public class RabfMapper : DatenMapper<Rabf>, IRabfMapper
    {

        /// <summary>
        /// rabf_key_aaus and rabf_key_rabk are not checked, so 0 passes for both. Any failing field
        /// throws an ArgumentException without a message.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Rabf element)
        {
            if (element.rabf_posnr <= 0 || string.IsNullOrWhiteSpace(element.rabf_typ)
                || element.rabf_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {      
            // Unlike the single-row queries, the list query takes @Mandant instead of the
            // element's key parameters, so it returns the rows of one mandant only.
            _SqlSelectAlle = "SELECT * FROM dbo.rabf WHERE rabf_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.rabf WHERE rabf_posnr = @RabfPosnr   AND rabf_typ = @RabfTyp   AND rabf_key_aaus = @RabfKeyAaus   AND rabf_key_rabk = @RabfKeyRabk   AND rabf_mandant = @RabfMandant";
            _SqlDelete = "DELETE FROM dbo.rabf WHERE rabf_posnr = @RabfPosnr   AND rabf_typ = @RabfTyp   AND rabf_key_aaus = @RabfKeyAaus   AND rabf_key_rabk = @RabfKeyRabk   AND rabf_mandant = @RabfMandant";
            // Only aktiv, bez, rabatt and additiv change. A differing key value makes the WHERE
            // clause select another row rather than rename this one.
            _SqlUpdate = " UPDATE dbo.rabf    SET rabf_aktiv = @RabfAktiv,        rabf_bez = @RabfBez,        rabf_rabatt = @RabfRabatt,        rabf_additiv = @RabfAdditiv WHERE rabf_posnr = @RabfPosnr   AND rabf_typ = @RabfTyp   AND rabf_key_aaus = @RabfKeyAaus   AND rabf_key_rabk = @RabfKeyRabk   AND rabf_mandant = @RabfMandant";
            _SqlInsert = "INSERT dbo.rabf (rabf_posnr, rabf_typ, rabf_key_aaus, rabf_key_rabk,   rabf_mandant, rabf_aktiv, rabf_bez, rabf_rabatt,   rabf_additiv) VALUES (@RabfPosnr, @RabfTyp, @RabfKeyAaus, @RabfKeyRabk,   @RabfMandant, @RabfAktiv, @RabfBez, @RabfRabatt,   @RabfAdditiv)";
            // Removes only the rows of the mandant passed as @Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.rabf WHERE rabf_mandant = @Mandant";
        }

        public override Rabf ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var elm = new Rabf();
            elm.rabf_posnr = _ErmittleWert<byte>(datensatz, "rabf_posnr");
            elm.rabf_typ = _ErmittleWert<string>(datensatz, "rabf_typ");
            elm.rabf_key_aaus = _ErmittleWert<byte>(datensatz, "rabf_key_aaus");
            elm.rabf_key_rabk = _ErmittleWert<int>(datensatz, "rabf_key_rabk");
            elm.rabf_mandant = _ErmittleWert<byte>(datensatz, "rabf_mandant");
            // rabf_aktiv is read as a nullable bool, while rabf_additiv is a plain bool.
            elm.rabf_aktiv = _ErmittleWert<bool?>(datensatz, "rabf_aktiv");
            elm.rabf_bez = _ErmittleWert<string>(datensatz, "rabf_bez");
            elm.rabf_rabatt = _ErmittleWert<decimal>(datensatz, "rabf_rabatt");
            elm.rabf_additiv = _ErmittleWert<bool>(datensatz, "rabf_additiv");

            elm.Status = ElementStatus.Dirty;
            return elm;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rabf element)
        {
            // Nine parameters feed both INSERT and UPDATE; the UPDATE uses the five key parameters
            // only in its WHERE clause.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabfPosnr", element.rabf_posnr),
				Abfragen.ErzeugeParameter("@RabfTyp", element.rabf_typ),
				Abfragen.ErzeugeParameter("@RabfKeyAaus", element.rabf_key_aaus),
				Abfragen.ErzeugeParameter("@RabfKeyRabk", element.rabf_key_rabk),
				Abfragen.ErzeugeParameter("@RabfMandant", element.rabf_mandant),
				Abfragen.ErzeugeParameter("@RabfAktiv", element.rabf_aktiv),
				Abfragen.ErzeugeParameter("@RabfBez", element.rabf_bez),
				Abfragen.ErzeugeParameter("@RabfRabatt", element.rabf_rabatt),
				Abfragen.ErzeugeParameter("@RabfAdditiv", element.rabf_additiv)
			};
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rabf element)
        {
            // Exactly the five key columns named in the DELETE text.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabfPosnr", element.rabf_posnr),
				Abfragen.ErzeugeParameter("@RabfTyp", element.rabf_typ),
				Abfragen.ErzeugeParameter("@RabfKeyAaus", element.rabf_key_aaus),
				Abfragen.ErzeugeParameter("@RabfKeyRabk", element.rabf_key_rabk),
				Abfragen.ErzeugeParameter("@RabfMandant", element.rabf_mandant)
			};
        }
        protected override void _SetzeAktuelleFehlermeldungenFuer(Rabf element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new RabfPruefung run on this
            // element.
            AktuelleFehlermeldungen = new RabfPruefung().Pruefe(element);
        }
    }
}
