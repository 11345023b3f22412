/*
 * Maps dbo.nama rows of one mandant to Nama objects and back through fixed SQL statements whose
 * parameter names the builders below must supply. An extra query finds the next unused numeric
 * code by looking for the lowest number whose successor is free. Validation is done by
 * NamaPruefung, with the key added for incomplete records.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NamaMapper : DatenMapper<Nama>, INamaMapper
    {
        /// <summary>
        /// Gap-search query. It is assigned in _DefiniereZusaetzlicheSqlStatements and used only by
        /// HoleNeuesKennzeichen.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Hier werden alle SQL-Statements definiert, die nicht zur Standardimplementierung gehören
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectKurzliste = @"SELECT nama_mandant FROM dbo.nama WHERE nama_mandant = @Mandant";
            // Picks the lowest letter-free code under 999999 whose value plus one is missing as
            // text for the same mandant, or 0 if none qualifies. Example: codes 1, 2, 4 give
            // candidates 2 and 4, so 2 is found and "3" is proposed.
            _SqlSelectMaxKennzeichen = @"
SELECT ISNULL(MIN(CONVERT(INT, nama_nama)), 0)     
  FROM dbo.nama
 WHERE nama_mandant = @Mandant     
   AND PATINDEX('%[A-Za-z]%', nama_nama) = 0  
   AND (PATINDEX('%[A-Za-z]%', nama_nama) > 0 OR CONVERT(INT, nama.nama_nama) < 999999)
   AND NOT EXISTS(SELECT nama_mandant FROM dbo.nama A WHERE A.nama_mandant = nama.nama_mandant AND A.nama_nama = CONVERT(VARCHAR(6), CONVERT(INT, nama.nama_nama) + 1))";
        }

        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameterListe = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            // The INT result of ISNULL unboxes directly. An empty table yields 0, so the first
            // proposal is "1".
            var neueNr = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameterListe);
            // The found code plus one is returned as invariant-culture text.
            neueNr++;
            return neueNr.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Nama element)
        {
            AktuelleFehlermeldungen = new NamaPruefung().Pruefe(element);
            // Only incomplete records get their key copied into the messages, formatted with the
            // invariant culture.
            if (element.Status == ElementStatus.Incomplete)
            {
                AktuelleFehlermeldungen.EingefuegterSchluessel = element.nama_key_nama.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        #region Private Members

        protected override void _DefiniereGenerierteSqlStatements()
        {
            // The mandant-wide select uses @Mandant. The single-row statements use the
            // @Nama-prefixed names that the parameter builders create.
            _SqlSelectAlle = "SELECT * FROM dbo.nama " +
                             "WHERE nama_mandant = @Mandant";
            _SqlSelectEinen = "SELECT * FROM dbo.nama " +
                              "WHERE nama_mandant = @NamaMandant " +
                              "  AND nama_key_nama = @NamaKeyNama";
            _SqlDelete = "DELETE FROM dbo.nama " +
                         "WHERE nama_mandant = @NamaMandant " +
                         "  AND nama_key_nama = @NamaKeyNama";
            // Key columns appear only in the WHERE clause, so an update cannot move a record to
            // another key.
            _SqlUpdate = " UPDATE dbo.nama" +
                         "    SET nama_nama = @NamaNama," +
                         "        nama_bez = @NamaBez," +
                         "        nama_editor = @NamaEditor," +
                         "        nama_editdat = @NamaEditdat" +
                         " WHERE nama_mandant = @NamaMandant " +
                         "  AND nama_key_nama = @NamaKeyNama";
            _SqlInsert = "INSERT dbo.nama " +
                         "(nama_mandant, nama_key_nama, nama_nama, nama_bez, " +
                         "  nama_editor, nama_editdat) " +
                         "VALUES " +
                         "(@NamaMandant, @NamaKeyNama, @NamaNama, @NamaBez, " +
                         "  @NamaEditor, @NamaEditdat)";
            _SqlDeleteFuerFilter = "DELETE FROM dbo.nama " +
                                   "WHERE nama_mandant = @Mandant";
        }

        protected override void _PruefeSchluesselFelder(Nama element)
        {
            if (element.nama_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads the columns of a SELECT * record by name and marks the new object as Unchanged.
        /// </summary>
        public override Nama ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var nama = new Nama();
            nama.nama_mandant = _ErmittleWert<byte>(datensatz, "nama_mandant");
            nama.nama_key_nama = _ErmittleWert<int>(datensatz, "nama_key_nama");
            nama.nama_nama = _ErmittleWert<string>(datensatz, "nama_nama");
            nama.nama_bez = _ErmittleWert<string>(datensatz, "nama_bez");
            nama.nama_editor = _ErmittleWert<short>(datensatz, "nama_editor");
            nama.nama_editdat = _ErmittleWert<DateTime>(datensatz, "nama_editdat");
            nama.Status = ElementStatus.Unchanged;
            return nama;
        }

        /// <summary>
        /// Covers every parameter that insert and update use. Both statements share this one array,
        /// so a new column needs its parameter added here.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Nama element)
        {
            var parameterListe = new IDataParameter[6];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NamaMandant", element.nama_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NamaKeyNama", element.nama_key_nama);
            parameterListe[2] = Abfragen.ErzeugeParameter("@NamaNama", element.nama_nama);
            parameterListe[3] = Abfragen.ErzeugeParameter("@NamaBez", element.nama_bez);
            parameterListe[4] = Abfragen.ErzeugeParameter("@NamaEditor", element.nama_editor);
            parameterListe[5] = Abfragen.ErzeugeParameter("@NamaEditdat", element.nama_editdat);
            return parameterListe;
        }

        /// <summary>
        /// Mandant and key are enough for _SqlDelete and _SqlSelectEinen.
        /// </summary>
        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Nama element)
        {
            var parameterListe = new IDataParameter[2];
            parameterListe[0] = Abfragen.ErzeugeParameter("@NamaMandant", element.nama_mandant);
            parameterListe[1] = Abfragen.ErzeugeParameter("@NamaKeyNama", element.nama_key_nama);
            return parameterListe;
        }

        #endregion Private Members
    }
}
