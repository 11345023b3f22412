/*
 * Maps rows of dbo.rabk to Rabk objects for the DatenMapper base. Every column of the table
 * belongs to the key, so the save and delete parameter lists are identical. The UPDATE text
 * matches a row on the same four values it assigns. The list query and the filter delete are
 * limited to one mandant through @Mandant.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class RabkMapper : DatenMapper<Rabk>, IRabkMapper
    {

        protected override void _PruefeSchluesselFelder(Rabk element)
        {
            // The type must not be blank and the mandant must be above 0; rabk_key_aaus and
            // rabk_key_rabk may be 0.
            if (string.IsNullOrWhiteSpace(element.rabk_typ)
                || element.rabk_mandant <= 0)
            { throw new ArgumentException(); }
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = "SELECT * FROM dbo.rabk WHERE rabk_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.rabk WHERE rabk_typ = @RabkTyp   AND rabk_key_aaus = @RabkKeyAaus   AND rabk_key_rabk = @RabkKeyRabk   AND rabk_mandant = @RabkMandant";
            _SqlDelete = "DELETE FROM dbo.rabk WHERE rabk_typ = @RabkTyp   AND rabk_key_aaus = @RabkKeyAaus   AND rabk_key_rabk = @RabkKeyRabk   AND rabk_mandant = @RabkMandant";
            // Each SET value equals its WHERE value, so a matched row keeps the same content after
            // the update.
            _SqlUpdate = " UPDATE dbo.rabk SET rabk_typ = @RabkTyp, rabk_key_aaus = @RabkKeyAaus, rabk_key_rabk = @RabkKeyRabk, rabk_mandant = @RabkMandant WHERE rabk_typ = @RabkTyp   AND rabk_key_aaus = @RabkKeyAaus   AND rabk_key_rabk = @RabkKeyRabk   AND rabk_mandant = @RabkMandant";
            _SqlInsert = "INSERT dbo.rabk (rabk_typ, rabk_key_aaus, rabk_key_rabk, rabk_mandant) VALUES (@RabkTyp, @RabkKeyAaus, @RabkKeyRabk, @RabkMandant)";
            // Removes only the rows of the mandant passed as @Mandant.
            _SqlDeleteFuerFilter = "DELETE FROM dbo.rabk WHERE rabk_mandant = @Mandant";
        }

        /// <summary> Erzeuge im Buffer eine neue Instanz der DatenTabelle aus der aktuellen Satz_Position der Datenmenge </summary>
        public override Rabk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // Only the four key columns are read, and Status is set to Dirty as in the other
            // mappers of this group.
            var elm = new Rabk();
            elm.rabk_typ = _ErmittleWert<string>(datensatz, "rabk_typ");
            elm.rabk_key_aaus = _ErmittleWert<byte>(datensatz, "rabk_key_aaus");
            elm.rabk_key_rabk = _ErmittleWert<int>(datensatz, "rabk_key_rabk");
            elm.rabk_mandant = _ErmittleWert<byte>(datensatz, "rabk_mandant");
            elm.Status = ElementStatus.Dirty;
            return elm;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Rabk element)
        {
            // Insert and update need the same four values because the table holds nothing beyond
            // its key.
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabkTyp", element.rabk_typ),
				Abfragen.ErzeugeParameter("@RabkKeyAaus", element.rabk_key_aaus),
				Abfragen.ErzeugeParameter("@RabkKeyRabk", element.rabk_key_rabk),
				Abfragen.ErzeugeParameter("@RabkMandant", element.rabk_mandant)
			};
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Rabk element)
        {
            return new [] 
			{
				Abfragen.ErzeugeParameter("@RabkTyp", element.rabk_typ),
				Abfragen.ErzeugeParameter("@RabkKeyAaus", element.rabk_key_aaus),
				Abfragen.ErzeugeParameter("@RabkKeyRabk", element.rabk_key_rabk),
				Abfragen.ErzeugeParameter("@RabkMandant", element.rabk_mandant)
			};
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Rabk element)
        {
            // Replaces AktuelleFehlermeldungen with the result of a new RabkPruefung run on this
            // element.
            AktuelleFehlermeldungen = new RabkPruefung().Pruefe(element);
        }
    }
}
