/*
 * Maps dbo.kdzk rows to Kdzk objects, where a row is identified by four columns: kdzk_mandant,
 * kdzk_key_kdzk, kdzk_typ and kdzk_key_kund. Every single-row statement filters on all four, and
 * both parameter lists supply them under matching names. Before saving, the key check rejects a
 * missing mandant, and KdzkPruefung supplies the error messages. Loaded objects are marked with
 * status Ok.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdzkMapper : DatenMapper<Kdzk>, IKdzkMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // Diese SQL ist für das Laden der Kurzliste notwendig!
            _SqlSelectKurzliste = "SELECT kdzk_mandant FROM dbo.kdzk WHERE kdzk_mandant = @Mandant";

        }
        protected override void _DefiniereGenerierteSqlStatements()
        {
      _SqlSelectAlle = "SELECT * FROM dbo.kdzk WHERE kdzk_mandant = @Mandant";
      _SqlSelectEinen = "SELECT * FROM dbo.kdzk WHERE kdzk_mandant = @KdzkMandant "
          + "  AND kdzk_key_kdzk = @KdzkKeyKdzk "
          + "  AND kdzk_typ = @KdzkTyp "
          + "  AND kdzk_key_kund = @KdzkKeyKund";
      _SqlDelete = "DELETE FROM dbo.kdzk WHERE kdzk_mandant = @KdzkMandant "
          + "  AND kdzk_key_kdzk = @KdzkKeyKdzk "
          + "  AND kdzk_typ = @KdzkTyp "
          + "  AND kdzk_key_kund = @KdzkKeyKund";
      // All other columns belong to the key, so an update can only change the editor and the edit
      // date.
      _SqlUpdate = " UPDATE dbo.kdzk "
          + "   SET kdzk_editor = @KdzkEditor, "
          + "       kdzk_editdat = @KdzkEditdat"
          + " WHERE kdzk_mandant = @KdzkMandant "
          + "  AND kdzk_key_kdzk = @KdzkKeyKdzk "
          + "  AND kdzk_typ = @KdzkTyp "
          + "  AND kdzk_key_kund = @KdzkKeyKund";
      _SqlInsert = "INSERT dbo.kdzk (kdzk_mandant, kdzk_key_kdzk, kdzk_typ, kdzk_key_kund, " +
          "  kdzk_editor, kdzk_editdat) VALUES (@KdzkMandant, @KdzkKeyKdzk, @KdzkTyp, @KdzkKeyKund, " +
          "  @KdzkEditor, @KdzkEditdat)";
      // Removes all rows of the mandant bound to @Mandant, whatever the other key columns hold.
      _SqlDeleteFuerFilter = "DELETE FROM dbo.kdzk WHERE kdzk_mandant = @Mandant";
        }
        /// <summary>
        /// Only the mandant is checked; zero values in the other three key columns pass.
        /// </summary>
        protected override void _PruefeSchluesselFelder(Kdzk element)
        {
            if (element.kdzk_mandant <= 0)
            {
                // Thrown without a message, for example for a Kdzk whose kdzk_mandant is still 0.
                throw new System.ArgumentException();
            }
        }
        public override Kdzk ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            Kdzk modgrossh = new Kdzk();
            modgrossh.kdzk_mandant = _ErmittleWert<byte>(datensatz, "kdzk_mandant");
            modgrossh.kdzk_key_kdzk = _ErmittleWert<int>(datensatz, "kdzk_key_kdzk");
            modgrossh.kdzk_typ = _ErmittleWert<int>(datensatz, "kdzk_typ");
            modgrossh.kdzk_key_kund = _ErmittleWert<int>(datensatz, "kdzk_key_kund");
            modgrossh.kdzk_editor = _ErmittleWert<short>(datensatz, "kdzk_editor");
            modgrossh.kdzk_editdat = _ErmittleWert<System.DateTime>(datensatz, "kdzk_editdat");
      // Marks freshly loaded objects as unchanged and valid.
      modgrossh.Status = ElementStatus.Ok;
      return modgrossh;
        }
        /// <summary>
        /// Six parameters cover both insert and update; the update uses the four key parameters in
        /// its WHERE clause.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Kdzk element)
        {
            IDataParameter[] parameter = new IDataParameter[]
              {Abfragen.ErzeugeParameter("@KdzkMandant", element.kdzk_mandant),
                    Abfragen.ErzeugeParameter("@KdzkKeyKdzk", element.kdzk_key_kdzk),
                    Abfragen.ErzeugeParameter("@KdzkTyp", element.kdzk_typ),
                    Abfragen.ErzeugeParameter("@KdzkKeyKund", element.kdzk_key_kund),
                    Abfragen.ErzeugeParameter("@KdzkEditor", element.kdzk_editor),
                    Abfragen.ErzeugeParameter("@KdzkEditdat", element.kdzk_editdat)};
            return parameter;
        }
        /// <summary>
        /// These four key parameters match _SqlDelete, and _SqlSelectEinen uses the same names.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Kdzk element)
        {
            IDataParameter[] parameter = new IDataParameter[]
               {Abfragen.ErzeugeParameter("@KdzkMandant", element.kdzk_mandant),
                    Abfragen.ErzeugeParameter("@KdzkKeyKdzk", element.kdzk_key_kdzk),
                    Abfragen.ErzeugeParameter("@KdzkTyp", element.kdzk_typ),
                    Abfragen.ErzeugeParameter("@KdzkKeyKund", element.kdzk_key_kund)};
            return parameter;
        }
        protected override void _SetzeAktuelleFehlermeldungenFuer(Kdzk element)
        {
            // Unlike the mappers that only reset the error state, this one runs KdzkPruefung on
            // the element.
            AktuelleFehlermeldungen = new KdzkPruefung().Pruefe(element);
        }
    }
}
