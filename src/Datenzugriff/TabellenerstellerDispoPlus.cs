using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ElvoNex.Backend.Basis;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>Erzeugt die temporäre Tabelle für einen Aufruf der Erweiterten Dispo-Buchung.</summary>
    public class TabellenerstellerDispoPlus
        : ITabellenerstellerDispoPlus
    {
        #region Konstanten für Feldlängen
        /// <summary>
        /// These are the widths of the CHAR columns in _SqlCreateTable. _ErsetzeDieFeldLaengenIn
        /// writes them into the table definition, and the _Ermittle helpers cut values to them, so
        /// a change here affects both.
        /// </summary>
        private const Int32 _LaengeReferenz = 100;
        private const Int32 _LaengeFsBez = 35;
        private const Int32 _LaengeFsEan = 50;
        #endregion
        #region SqlCreateTable
        /// <summary>
        /// {0} is the name without brackets, compared against tempdb's sysobjects, which stores
        /// names unbracketed. {1} is the bracketed name used in the statements, and {2} to {4} are
        /// field widths. FSName stays CHAR(4) to match _IstDerSortimentsNameNichtWieErwartet.
        /// PosRef is TINYINT and accepts only 0 to 255.
        /// </summary>
        private const String _SqlCreateTable = @"
IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE TYPE = 'U' AND name LIKE '{0}') 
    DROP TABLE {1}

CREATE TABLE {1} 
 (Key_Fili         INT, 
  PosRef           TINYINT, 
  Menge            INT, 
  Ek_BEST          NUMERIC(11,2)  NULL, 
  EkBrutto_BEST    NUMERIC(11,2)  NULL, 
  Vk_BEST          NUMERIC(11,2)  NULL, 
  VkSoll_BEST      NUMERIC(11,2)  NULL, 
  FSName           CHAR(4) COLLATE database_default NULL, 
  FSAnzahl         INT            NULL, 
  FSMenge          INT            NULL, 
  Kurs			   NUMERIC(12,6)  NULL, 
  EkKosten		   NUMERIC(11,2)  NULL, 
  Referenz         CHAR({2})      NULL, 
  EkLief           NUMERIC(11,2)  NULL, 
  FSBez            CHAR({3})      NULL, 
  FSEan            CHAR({4})      NULL,
  KeyFiliLieferung INT            NULL,
  KeyPrak          INT            NULL,
  KeyAkez          INT            NULL,
  Valuta           INT            NULL)
";
        #endregion
        #region SqlInsert
        /// <summary>
        /// The column list and the VALUES list run in the same order. Each parameter name must
        /// match one created in _ErzeugeParameter.
        /// </summary>
        private const String _SqlInsert = @"
INSERT INTO {1} (Key_Fili, PosRef, Menge, Ek_BEST, EkBrutto_BEST, Vk_BEST, VkSoll_BEST, 
    FSName, FSAnzahl, FSMenge, Kurs, EkKosten, Referenz, EkLief, FSBez, FSEan, KeyFiliLieferung, KeyPrak, KeyAkez, Valuta)
VALUES(@viKeyFili,  @viPosRef,  @viMenge, @vnEkBest, @vnEkBruttoBest, @vnVkBest, @vnVkSollBest,
    @vcFsName, @viFsAnzahl, @viFsMenge, @vnKurs, @vnEkKosten, @vcReferenz, @vnEkLief, @vcFsBez, @vcFsEan, @viKeyFiliLieferung, 
    @viKeyPrak, @viKeyAkez, @viValuta)
";
        #endregion
        #region Felder
        /// <summary>Die Implementierung zur Ausführung von Sql-Abfragen.</summary>
        private IAbfragenAusfuehrer _AbfragenAusfuehrer;
        /// <summary>Der Datenbankzugriff, wird der AbfragenAusfuehrer nachgereicht, ist es nicht notwendig.</summary>
        private IDbZugriff _DbZugriff;
        /// <summary>Die Liste der Buchungspositionen.</summary>
        private IList<IBuchungsparameterDispoPlusPosition> _Buchungsliste;
        /// <summary>Der Name der temporären Tabelle ohne eckige Klammern für das _SqlCreateTable-Statement.</summary>
        private String _TabellennameOhneKlammern;
        #endregion
        #region Eigenschaften
        /// <summary>Der Name der temporären Tabelle.</summary>
        public String Tabellenname { get; private set; }
        #endregion
        #region Experimentelle Eigenschaften
        /// <summary>Der Zugriff auf den Guid. Nicht als readonly ausgeführt, da es sonst nicht mockbar ist!</summary>
        internal Func<Guid> _Guid = () => Guid.NewGuid();

        /// <summary>Der Zugriff auf den Ersteller des AbfragenAusfuehrer. Nicht als readonly ausgeführt, da es sonst nicht mockbar ist!</summary>
        internal Func<IDbZugriff, IAbfragenAusfuehrer> _AbfragenAusfuehrerErzeuger = x => _ErzeugeAbfragenAusfuehrer(x);
        #endregion
        #region Methoden

        /// <summary>Legt eine Instanz der Klasse TabellenerstellerDispoPlus an.</summary>
        public TabellenerstellerDispoPlus()
        {
        }

        /// <summary>Instanziiert die Klasse TabellenerstellerDispoPlus.</summary>
        /// <param name="abfragenAusfuehrer">Die Instanz des AbfragenAusfuehrers.</param>
        public TabellenerstellerDispoPlus(IAbfragenAusfuehrer abfragenAusfuehrer)
        {
            // An executor passed here is kept. Each call of ErstelleUndFuelleTemporaereTabelle
            // then binds it to that call's database access instead of creating a new one.
            _AbfragenAusfuehrer = abfragenAusfuehrer;
        }

        /// <summary>Erzeugt die temporäre Tabelle mit sämtlichen erwartenden Informationen.</summary>
        /// <param name="serverParameter">Die ServerParameter.</param>
        /// <param name="dbZugriff">Der Datenbankzugriff, kann ggf. auch später in den AbfragenAusführer eingetragen werden.</param>
        /// <param name="liste">Die Liste der Buchungspositionen.</param>
        public void ErstelleUndFuelleTemporaereTabelle(ServerParameter serverParameter, IDbZugriff dbZugriff,
            IList<IBuchungsparameterDispoPlusPosition> liste)
        {
            // Validation runs first, so invalid input throws before any executor is bound or any
            // table is created.
            _PrufeUndSpeichereParameter(dbZugriff, liste);
            _InitialisiereAbfragenAusfuehrer();
            // The name must exist before the create and insert statements, because both substitute
            // it. Each call picks a new name, so Tabellenname always refers to the table of the
            // latest call.
            _SetzeDenNamenDerTemporaerenTabelle();
            _ErstelleDieTemporaereTabelle(serverParameter);
            _FuelleTempoaraereTabelle(serverParameter);
        }

        /// <summary>Prüft die Aufrufparameter, wenn sie nicht korrekt sind, wird eine Exception geworfen.</summary>
        /// <param name="dbZugriff">Der Datenbankzugriff.</param>
        /// <param name="liste">Die Buchungsparameter.</param>
        private void _PrufeUndSpeichereParameter(IDbZugriff dbZugriff, IList<IBuchungsparameterDispoPlusPosition> liste)
        {
            // A null or empty list is rejected, so a created table always receives at least one
            // row.
            if (liste == null || liste.Count == 0)
            {
                throw new InvalidDataException("Die Liste der Buchungspositionen ist ungültig.");
            }
            // An FsName longer than four characters is rejected rather than shortened, because it
            // would not fit the CHAR(4) column. Referenz, FsBez and FsEan are shortened instead.
            if (_IstDerSortimentsNameNichtWieErwartet(liste))
            {
                throw new InvalidDataException("Mindestens ein Sortimentsname der Buchungspositionen ist ungültig.");
            }
            // These values are stored only after both checks have passed.
            _DbZugriff = dbZugriff;
            _Buchungsliste = liste;
        }

        /// <summary>Initialisiert den AbfragenAusfuehrer.</summary>
        private void _InitialisiereAbfragenAusfuehrer()
        {
            // A newly created executor is bound inside _ErzeugeAbfragenAusfuehrer. An injected one
            // is bound here to the access given on this call, and _DbZugriff is passed on as it
            // is.
            if (_AbfragenAusfuehrer == null)
            {
                _AbfragenAusfuehrer = _ErzeugeAbfragenAusfuehrer(_DbZugriff);
            }
            else
            {
                _AbfragenAusfuehrer.Initialisiere(_DbZugriff);
            }
        }

        /// <summary>Prüft, ob der Sortimentsname erwartungsgemäß kein Feld mit mehr als vier Zeichen enthält.</summary>
        /// <param name="liste">Die Liste der Buchungsparameterpositionen.</param>
        /// <returns>True wenn ein Sortimentsname mehr als vier Zeichen enthält, sonst false.</returns>
        private Boolean _IstDerSortimentsNameNichtWieErwartet(IEnumerable<IBuchungsparameterDispoPlusPosition> liste)
        {
            // Null and empty names pass. For example, "ABCD" passes and "ABCDE" with five
            // characters fails.
            return liste.Any(position => !String.IsNullOrEmpty(position.FsName) && position.FsName.Length > 4);
        }

        /// <summary>Setzt den Namen der temporären Tabelle.</summary>
        private void _SetzeDenNamenDerTemporaerenTabelle()
        {
            // Guid.ToString() yields 36 characters with hyphens, so the name has 11 + 36 = 47
            // characters. The ## prefix makes it a global temporary table visible to other
            // sessions, and the Guid keeps concurrent calls apart.
            _TabellennameOhneKlammern = "##DispoPlus" + _Guid();
            // The hyphens from the Guid make the bare name unusable as a plain T-SQL identifier,
            // so the statements use the bracketed form.
            Tabellenname = "[" + _TabellennameOhneKlammern + "]";
        }

        /// <summary>Erzeugt die temporäre Tabelle in der Datenbank.</summary>
        private void _ErstelleDieTemporaereTabelle(ServerParameter serverParameter)
        {
            // The table name is filled in first and the field widths second. String.Replace is
            // used instead of String.Format so the placeholders can be filled in separate steps.
            var sql = _ErsetzeDenTabellenNamenIn(_SqlCreateTable);
            sql = _ErsetzeDieFeldLaengenIn(sql);
            // The drop and the create run together as one statement without parameters.
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sql, new IDataParameter[] {}, CommandType.Text);
        }

        /// <summary>Erzeugt die Instanz des Abfragen-Ausführers mit Hilfe des Dependency-Injection-Frameworks.</summary>
        /// <param name="dbZugriff">Optional der Datenbankzugriff der evtl. später erst bekannt ist.</param>
        /// <returns>Die neue Instanz des AbfragenAusfuehrers.</returns>
        private static IAbfragenAusfuehrer _ErzeugeAbfragenAusfuehrer(IDbZugriff dbZugriff)
        {
            // The executor is bound only when a database access is known. Otherwise binding is
            // left to a later call of Initialisiere.
            var abfragenAusfuehrer = DatenMapperFabrikBackendBasis.Erzeuge<IAbfragenAusfuehrer>();
            if (dbZugriff != null)
            {
                abfragenAusfuehrer.Initialisiere(dbZugriff);
            }
            return abfragenAusfuehrer;
        }

        /// <summary>Füllt die temporäre Tabelle.</summary>
        /// <param name="serverParameter">Die Server Parameter.</param>
        private void _FuelleTempoaraereTabelle(ServerParameter serverParameter)
        {
            // The insert text is built once and reused. One statement runs per position, so the
            // number of round trips equals the length of the list.
            var sqlInsert = _ErsetzeDenTabellenNamenIn(_SqlInsert);
            foreach (var position in _Buchungsliste)
            {
                _FuegePositionInDieTemporaereTabelleEin(serverParameter, sqlInsert, position);
            }
        }

        /// <summary>Ersetzt die Feldlängen in dem übergebenen SQL-String.</summary>
        /// <param name="sqlCreateTable">Der SQL-Create-Table-String.</param>
        /// <returns>Der SQL-Create-Table-String.</returns>
        private String _ErsetzeDieFeldLaengenIn(String sqlCreateTable)
        {
            // InvariantCulture keeps the digits free of culture formatting, so {2} becomes
            // CHAR(100).
            var sql = sqlCreateTable.Replace("{2}", _LaengeReferenz.ToString(CultureInfo.InvariantCulture));
            sql = sql.Replace("{3}", _LaengeFsBez.ToString(CultureInfo.InvariantCulture));
            sql = sql.Replace("{4}", _LaengeFsEan.ToString(CultureInfo.InvariantCulture));
            return sql;
        }

        /// <summary>Ersetzt den Tabellenname im übergebenen SQL-String.</summary>
        /// <param name="statement">Der SQL-String mit den Platzhaltern "{0}" und "{1}" für den Tabellennamen.</param>
        /// <returns>Der SQL-String mit gesetztem Tabellenname.</returns>
        private String _ErsetzeDenTabellenNamenIn(String statement)
        {
            // Guid's default format contains no braces, so the order of the two replacements does
            // not change the result.
            statement = statement.Replace("{1}", Tabellenname);
            statement = statement.Replace("{0}", _TabellennameOhneKlammern);
            return statement;
        }

        /// <summary>Fügt eine Position in die temporäre Tabelle ein.</summary>
        /// <param name="serverParameter">Die Server Parameter.</param>
        /// <param name="sqlInsert">Das SQL-Insert-Statement.</param>
        /// <param name="parameter">Die Buchungsparameter.</param>
        private void _FuegePositionInDieTemporaereTabelleEin(ServerParameter serverParameter, String sqlInsert,
            IBuchungsparameterDispoPlusPosition parameter)
        {
            var dataParameter = _ErzeugeParameter(parameter);
            _AbfragenAusfuehrer.FuehreStatementAus(serverParameter, sqlInsert, dataParameter,
                CommandType.Text);
        }

        /// <summary>Erzeugt die Parameter für den aktuellen Aufruf.</summary>
        /// <param name="parameter">Die Buchungsparameter.</param>
        /// <returns>Die Liste der Datenparameter.</returns>
        private IDataParameter[] _ErzeugeParameter(IBuchungsparameterDispoPlusPosition parameter)
        {
            // A Valuta of zero or less is passed as null; for example, 0 becomes null and 30 stays
            // 30. Referenz, FsBez and FsEan go through the shortening helpers.
            return new[]
            {
                _AbfragenAusfuehrer.ErzeugeParameter("@viKeyFili", parameter.KeyFili),
                _AbfragenAusfuehrer.ErzeugeParameter("@viPosRef", parameter.PosRef),
                _AbfragenAusfuehrer.ErzeugeParameter("@viMenge", parameter.Menge),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnEkBest", parameter.EkNetto),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnEkBruttoBest", parameter.EkBrutto),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnVkBest", parameter.VkAktBrutto),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnVkSollBest", parameter.VkSollBrutto),
                _AbfragenAusfuehrer.ErzeugeParameter("@vcFsName", parameter.FsName),
                _AbfragenAusfuehrer.ErzeugeParameter("@viFsAnzahl", parameter.FsAnzahl),
                _AbfragenAusfuehrer.ErzeugeParameter("@viFsMenge", parameter.FsMenge),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnKurs", parameter.Kurs),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnEkKosten", parameter.EkKosten),
                _AbfragenAusfuehrer.ErzeugeParameter("@vcReferenz", _ErmittleReferenz(parameter)),
                _AbfragenAusfuehrer.ErzeugeParameter("@vnEkLief", parameter.EkLief),
                _AbfragenAusfuehrer.ErzeugeParameter("@vcFsBez", _ErmittleFsBez(parameter)),
                _AbfragenAusfuehrer.ErzeugeParameter("@vcFsEan", _ErmittleFsEan(parameter)),
                _AbfragenAusfuehrer.ErzeugeParameter("@viKeyFiliLieferung", parameter.KeyFiliLieferung),
                _AbfragenAusfuehrer.ErzeugeParameter("@viKeyPrak", parameter.KeyPrak),
                _AbfragenAusfuehrer.ErzeugeParameter("@viKeyAkez", parameter.KeyAkez),
                _AbfragenAusfuehrer.ErzeugeParameter("@viValuta", parameter.Valuta > 0 ? (Int32?)parameter.Valuta : null),
            };
        }

        /// <summary>Prüft die Länge der Referenz und passt ggf die Länge des Strings an.</summary>
        /// <param name="parameter">Die Buchungsparameterposition.</param>
        /// <returns>Der gekürzte String oder null.</returns>
        private String _ErmittleReferenz(IBuchungsparameterDispoPlusPosition parameter)
        {
            // A null value stays null.
            if (parameter.Referenz == null)
            {
                return null;
            }
            // A Referenz of 120 characters is cut to its first 100; one of exactly 100 characters
            // is kept whole.
            return _IstLaengeKorrekt(parameter.Referenz, _LaengeReferenz)
                ? parameter.Referenz
                : parameter.Referenz.Substring(0, _LaengeReferenz);
        }

        /// <summary>Prüft die Länge der FsBez und passt ggf die Länge des Strings an.</summary>
        /// <param name="parameter">Die Buchungsparameterposition.</param>
        /// <returns>Der gekürzte String oder null.</returns>
        private String _ErmittleFsBez(IBuchungsparameterDispoPlusPosition parameter)
        {
            if (parameter.FsBez == null)
            {
                return null;
            }
            // An FsBez of 40 characters is cut to its first 35.
            return _IstLaengeKorrekt(parameter.FsBez, _LaengeFsBez)
                ? parameter.FsBez
                : parameter.FsBez.Substring(0, _LaengeFsBez);
        }

        /// <summary>Prüft die Länge der FsEan und passt ggf die Länge des Strings an.</summary>
        /// <param name="parameter">Die Buchungsparameterposition.</param>
        /// <returns>Der gekürzte String oder null.</returns>
        private String _ErmittleFsEan(IBuchungsparameterDispoPlusPosition parameter)
        {
            if (parameter.FsEan == null)
            {
                return null;
            }
            // An FsEan of 60 characters is cut to its first 50.
            return _IstLaengeKorrekt(parameter.FsEan, _LaengeFsEan)
                ? parameter.FsEan
                : parameter.FsEan.Substring(0, _LaengeFsEan);
        }

        /// <summary>Prüft die Länge eines Stringfeldes.</summary>
        /// <param name="feld">Der zu prüfende String.</param>
        /// <param name="maxLaenge">Die maximale Länge des Strings.</param>
        /// <returns>True, wenn der String nicht länger als die angegebene Länge ist, sonst false.</returns>
        private Boolean _IstLaengeKorrekt(String feld, Int32 maxLaenge)
        {
            // A length equal to the maximum counts as correct, so only longer strings are cut.
            return feld.Length <= maxLaenge;
        }
        #endregion
    }
}
