using GlobaleDefinitionen;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ElvoNex.Datenzugriff {
    /// <summary>
    /// Mapper-Klasse für alle Datenbankoperationen für Futter auf die Datenbank.
    /// Auf der Basis der DatenMapper-Klasse wird diese Klasse Futterbezogen 
    /// implementiert. Datentypenumwandlungen und sonstige notwendige
    /// Datenstrukturkonvertierungen werden in dieser Klasse auch 
    /// berücksichtigt. 
    /// Die Klasse übernimmt auch die Generierung einer neuen Kennziffer für 
    /// das Datenobjekt soweit notwendig.
    /// </summary>
    public class FuttMapper : DatenMapper<Futt>, IFuttMapper
    {
        /// <summary>
        /// Statement that proposes the next lining key. It finds the smallest numeric key with a
        /// free successor, not the largest.
        /// </summary>
        private string _SqlSelectMaxKennzeichen;

        /// <summary>
        /// Methode zum Aufsetzen der speziellen SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            var sql = "";
            // Yields the smallest numeric futt_futter of the client whose successor does not
            // exist, or 0 if none qualifies. ISNULL keeps the type INT for the cast in
            // HoleNeuesKennzeichen.
            sql += "\r\nSELECT ISNULL(MIN(CONVERT(INT, futt_futter)), 0)     ";
            sql += "\r\n  FROM dbo.futt   ";
            sql += "\r\n WHERE futt_mandant = @Mandant     ";
            // Keys containing letters are ignored, and numeric keys must stay below 999. That way
            // the successor fits the VARCHAR(3) comparison.
            sql += "\r\n   AND PATINDEX('%[A-Za-z]%', futt_futter) = 0  ";
            sql += "\r\n   AND (PATINDEX('%[A-Za-z]%', futt_futter) > 0 OR CONVERT(INT, futt.futt_futter) < 999)";
            // The successor is matched as plain digit text. Key "010" gives successor "11", so a
            // stored "011" does not count as taken.
            sql += "\r\n   AND NOT EXISTS(SELECT futt_mandant from dbo.futt A where A.futt_mandant = futt.futt_mandant AND A.futt_futter = CONVERT(VARCHAR(3), CONVERT(INT, futt.futt_futter) + 1))";
            _SqlSelectMaxKennzeichen = sql;
        }

        /// <summary>
        /// Proposes the next lining key for the client. Example: keys "10", "11" and "12" leave
        /// only 12 with a free successor, so MIN is 12 and the result "13". A client without
        /// numeric keys gets "1".
        /// </summary>
        public string HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            var parameter = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };
            var ergebnis = (int)Abfragen.ErmittleWertAusStatement(serverParameter, _SqlSelectMaxKennzeichen, parameter, CommandType.Text);
            ergebnis++;
            // Invariant culture keeps the result as plain digits, matching the keys the statement
            // compares.
            return ergebnis.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Methode zum Generieren der Standard-SQL-Statements innerhalb eines
        /// Mappers der für eine Tabelle aufgesetzt wird. 
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
		{
            // @Mandant here, whereas the single-row statements bind @FuttMandant.
            _SqlSelectAlle = @"SELECT * FROM dbo.futt WHERE futt_mandant = @Mandant";

            _SqlSelectEinen = @"SELECT * FROM dbo.futt WHERE futt_mandant = @FuttMandant   AND futt_futter = @FuttFutter";

            _SqlDelete = @"DELETE FROM dbo.futt WHERE futt_mandant = @FuttMandant   AND futt_futter = @FuttFutter";

            // Client and lining key appear only in WHERE. A changed key needs a delete and an
            // insert.
            _SqlUpdate = @" UPDATE dbo.futt    SET futt_bez = @FuttBez,        futt_editor = @FuttEditor,        futt_editdat = @FuttEditdat WHERE futt_mandant = @FuttMandant   AND futt_futter = @FuttFutter";

            _SqlInsert = @"INSERT dbo.futt (futt_mandant, futt_futter, futt_bez, futt_editor,   futt_editdat) VALUES (@FuttMandant, @FuttFutter, @FuttBez, @FuttEditor,   @FuttEditdat)";
		}

		protected override void _PruefeSchluesselFelder(Futt element)
        {
            // Requires a positive client number and a non-blank lining key; otherwise an
            // ArgumentException without a message is thrown.
            if (element.futt_mandant <= 0 || string.IsNullOrWhiteSpace(element.futt_futter))
            {
                throw new ArgumentException();
            }
        }

		public override Futt ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
            var futt = new Futt()
                    {
                        futt_mandant = _ErmittleWert<byte>(datensatz,"futt_mandant"),
                        futt_futter = _ErmittleWert<string>(datensatz,"futt_futter"),
                        futt_bez = _ErmittleWert<string>(datensatz,"futt_bez"),
                        futt_editor = _ErmittleWert<short>(datensatz,"futt_editor"),
                        futt_editdat = _ErmittleWert<DateTime>(datensatz,"futt_editdat")
                    };

            // Marks the object as matching its stored row.
            futt.Status = ElementStatus.Aktuell;
            return futt;
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Futt element)
		{
            // Achtung: Die Reihenfolge der auf zugeben Parameter ist ohne Bedeutung
            //          Da für SqlServer die Zuordnung mittels Parameternamen durchgeführt wird.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FuttMandant", element.futt_mandant),
                        Abfragen.ErzeugeParameter("@FuttFutter", element.futt_futter),
                        Abfragen.ErzeugeParameter("@FuttBez", element.futt_bez),
                        Abfragen.ErzeugeParameter("@FuttEditor", element.futt_editor),
                        Abfragen.ErzeugeParameter("@FuttEditdat", element.futt_editdat)
                    };
        }

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Futt element)
		{
            // Only the two key parameters, matching _SqlDelete.
            return new IDataParameter[]
                   {
                        Abfragen.ErzeugeParameter("@FuttMandant", element.futt_mandant),
                        Abfragen.ErzeugeParameter("@FuttFutter", element.futt_futter)

                    };
        }

		protected override void _SetzeAktuelleFehlermeldungenFuer(Futt element)
		{
            AktuelleFehlermeldungen = new FuttPruefung().Pruefe(element);
        }
	}
}
