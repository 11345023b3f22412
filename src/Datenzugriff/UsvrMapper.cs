/*
 * Maps the dbo.usvr table, whose rows are keyed by the login name usvr_login alone, onto Usvr
 * objects for the generic DatenMapper<Usvr> base class. It supplies the SQL text, key check, row
 * mapping and parameter arrays, and none of its statements filters by tenant.
 */
using System;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Stellt Methoden für die Interaktion mit den Daten der Systemvariablen (USVR) bereit.
    /// </summary>
    public class UsvrMapper : DatenMapper<Usvr>, IUsvrMapper
    {
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            // The short list and the full list use the same statement and return every row of the
            // table.
            _SqlSelectKurzliste = @"SELECT * FROM dbo.usvr ";
        }

        protected override void _DefiniereGenerierteSqlStatements()
        {
            _SqlSelectAlle = @"SELECT * FROM dbo.usvr ";
            _SqlSelectEinen = @"SELECT * FROM usvr WHERE usvr_login = @UsvrLogin";
            _SqlDelete = @"DELETE FROM usvr WHERE usvr_login = @UsvrLogin";
            // The login appears only in the WHERE clause, so this update cannot change a user's
            // login; it only rewrites password, dealer id and domain login.
            _SqlUpdate = @" UPDATE usvr    SET usvr_passwort = @UsvrPasswort,        usvr_haendlerid = @UsvrHaendlerid,        usvr_domainlogin = @UsvrDomainlogin WHERE usvr_login = @UsvrLogin";
            _SqlInsert = @"INSERT usvr (usvr_login, usvr_passwort, usvr_haendlerid, usvr_domainlogin) VALUES (@UsvrLogin, @UsvrPasswort, @UsvrHaendlerid, @UsvrDomainlogin)";
            // This statement has no WHERE clause and therefore affects every row of usvr.
            _SqlDeleteFuerFilter = @"DELETE FROM usvr ";
        }

        protected override void _PruefeSchluesselFelder(Usvr element)
        {
            // A null, empty or whitespace-only login, for example "  ", fails the key check with
            // an ArgumentException.
            if (String.IsNullOrWhiteSpace(element.usvr_login))
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Erzeugt aus einem IDataRecord ein Usvr
        /// </summary>
        /// <param name="datensatz">IDataRecord zur Bestimmung der Usvr-Daten</param>
        /// <returns>Ein neues Usvr mit den Werten aus der Datenbank</returns>
        /// <exception cref="ArgumentNullException">Wenn datensatz null ist</exception>
        /// <exception cref="ConvertException">Wenn der Inhalt von datensatz nicht konvertiert werden kann</exception>
        public override Usvr ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var vResult = new Usvr
            {
                usvr_login = _ErmittleWert<string>(datensatz, "usvr_login"),
                usvr_passwort = _ErmittleWert<string>(datensatz, "usvr_passwort"),
                usvr_haendlerid = _ErmittleWert<string>(datensatz, "usvr_haendlerid"),
                usvr_domainlogin = _ErmittleWert<string>(datensatz, "usvr_domainlogin"),
                Status = ElementStatus.Unchanged
            };

            return vResult;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Usvr element)
        {
            // The same array serves insert and update: @UsvrLogin is the new key for insert and
            // the row selector for update.
            var vResult = new[]
                         {
                             Abfragen.ErzeugeParameter("@UsvrLogin", element.usvr_login),
                             Abfragen.ErzeugeParameter("@UsvrPasswort", element.usvr_passwort),
                             Abfragen.ErzeugeParameter("@UsvrHaendlerid", element.usvr_haendlerid),
                             Abfragen.ErzeugeParameter("@UsvrDomainlogin", element.usvr_domainlogin),
                         };
            return vResult;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Usvr element)
        {
            var vResult = new[]
                         {
                             Abfragen.ErzeugeParameter("@UsvrLogin", element.usvr_login),
                         };
            return vResult;
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(Usvr element)
        {
            // Each call replaces AktuelleFehlermeldungen with a fresh UsvrPruefung result.
            AktuelleFehlermeldungen = new UsvrPruefung().Pruefe(element);
        }
    }
}
