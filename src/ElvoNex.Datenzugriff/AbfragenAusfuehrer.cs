/*
 * Runs SQL through ADO.NET commands created on the connection of an IDbZugriff and converts
 * provider values to .NET types. The access is either injected through Initialisiere or fetched
 * once from DatenzugriffFabrik on first use and then kept. Every command gets its parameters
 * attached, runs, and has its parameter collection cleared. Readers are returned open for the
 * caller to dispose. The last record passed to ErmittleWert or returned by ErstelleReader is
 * remembered, so IstDieSpalteEnthalten can test column names against it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt Statements über ADO.NET auf dem Datenbankzugriff aus. Ohne <see cref="Initialisiere"/>
    /// wird der von <see cref="DatenzugriffFabrik"/> eingestellte Zugriff verwendet.
    /// </summary>
    public class AbfragenAusfuehrer : IAbfragenAusfuehrer
    {
        private IDbZugriff _DbZugriff;
        /// <summary>
        /// Record last seen by ErmittleWert or ErstelleReader, which IstDieSpalteEnthalten checks.
        /// It stays null until either runs, so the check returns false before any read.
        /// </summary>
        private IDataRecord _LetzterDatensatz;

        /// <summary>
        /// Fixed limits exposed to callers: 3 attempts, 2000 parameters, and 100 update and 100
        /// insert statements. Nothing in this class enforces them.
        /// </summary>
        public int MaxVersuche { get { return 3; } }

        public int MaxParameter { get { return 2000; } }

        public int MaxUpdateStat { get { return 100; } }

        public int MaxInsertStat { get { return 100; } }

        protected IDbZugriff _Zugriff
        {
            // Lazy: the first use without a prior Initialisiere asks the factory and caches the
            // result. Later changes to the factory configuration therefore do not reach this
            // instance.
            get { return _DbZugriff ?? (_DbZugriff = DatenzugriffFabrik.Erzeuge<IDbZugriff>()); }
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            // Replaces any access fetched earlier. Passing null makes the next use fetch from the
            // factory again.
            _DbZugriff = dbZugriff;
        }

        public IDataParameter ErzeugeParameter(string name, object wert)
        {
            DbParameter parameter = _Zugriff.Fabrik.CreateParameter();
            parameter.ParameterName = name;
            // A C# null becomes DBNull.Value, which ADO.NET needs in order to send SQL NULL.
            parameter.Value = wert ?? DBNull.Value;
            return parameter;
        }

        public IDataParameter ErzeugeStringParameter(string name, string wert, DbType typ, int laenge)
        {
            DbParameter parameter = _Zugriff.Fabrik.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = typ;
            parameter.Size = laenge;
            parameter.Value = (object)wert ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// Liest den Wert der Spalte; fehlt die Spalte oder ist sie NULL, ergibt sich default(TW).
        /// </summary>
        public TW ErmittleWert<TW>(IDataRecord datensatz, string spalte)
        {
            _LetzterDatensatz = datensatz;
            // Looks the column up case-insensitively and gets -1 instead of an exception when it
            // is missing. For example, a missing int column yields 0 and a missing int? column
            // yields null.
            int ordinal = _OrdinalVon(datensatz, spalte);
            if (ordinal < 0 || datensatz.IsDBNull(ordinal))
            {
                return default(TW);
            }
            // Conversion goes through WandleWert, so a provider decimal can be read as int, or a
            // byte[] as Guid.
            return (TW)WandleWert(datensatz.GetValue(ordinal), typeof(TW));
        }

        public bool IstDieSpalteEnthalten(string spalte)
        {
            return _LetzterDatensatz != null && _OrdinalVon(_LetzterDatensatz, spalte) >= 0;
        }

        public object ErmittleWertAusStatement(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ = CommandType.Text)
        {
            using (DbCommand befehl = _ErstelleBefehl(sqlStatement, parameter, typ))
            {
                object ergebnis = befehl.ExecuteScalar();
                // Clearing detaches the parameter objects from this command, so the same instances
                // can be added to another command afterwards.
                befehl.Parameters.Clear();
                return ergebnis;
            }
        }

        public int FuehreStatementAus(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ)
        {
            using (DbCommand befehl = _ErstelleBefehl(sqlStatement, parameter, typ))
            {
                int ergebnis = befehl.ExecuteNonQuery();
                befehl.Parameters.Clear();
                return ergebnis;
            }
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ)
        {
            // Unlike the other execute methods, the reader is returned open. The caller owns it
            // and must dispose it.
            DbCommand befehl = _ErstelleBefehl(sqlStatement, parameter, typ);
            DbDataReader leser = befehl.ExecuteReader();
            befehl.Parameters.Clear();
            _LetzterDatensatz = leser;
            return leser;
        }

        public IDataReader ErstelleReader(ServerParameter serverParameter, string sqlStatement, Dictionary<string, object> parameter, CommandType typ)
        {
            var liste = new List<IDataParameter>();
            // A null dictionary means no parameters; each entry becomes a parameter through
            // ErzeugeParameter.
            if (parameter != null)
            {
                foreach (KeyValuePair<string, object> eintrag in parameter)
                {
                    liste.Add(ErzeugeParameter(eintrag.Key, eintrag.Value));
                }
            }
            return ErstelleReader(serverParameter, sqlStatement, liste.ToArray(), typ);
        }

        /// <summary>
        /// Liest die Zeilen des Statements in Objekte; jede Spalte wird der gleichnamigen Eigenschaft zugewiesen.
        /// </summary>
        public IList<TO> ErmittleObjektAusStatement<TO>(ServerParameter serverParameter, string sqlStatement, IDataParameter[] parameter, CommandType typ = CommandType.Text)
            where TO : new()
        {
            var ergebnis = new List<TO>();
            using (IDataReader leser = ErstelleReader(serverParameter, sqlStatement, parameter, typ))
            {
                while (leser.Read())
                {
                    var objekt = new TO();
                    for (int i = 0; i < leser.FieldCount; i++)
                    {
                        // Columns are matched case-insensitively against public instance
                        // properties. Columns without a writable match are ignored.
                        var eigenschaft = typeof(TO).GetProperty(leser.GetName(i), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                        // NULL columns are skipped, so the property keeps the value the
                        // parameterless constructor gave it.
                        if (eigenschaft != null && eigenschaft.CanWrite && !leser.IsDBNull(i))
                        {
                            eigenschaft.SetValue(objekt, WandleWert(leser.GetValue(i), eigenschaft.PropertyType));
                        }
                    }
                    ergebnis.Add(objekt);
                }
            }
            return ergebnis;
        }

        /// <summary>
        /// Wandelt einen Wert des Providers in den Zieltyp (invariante Kultur).
        /// </summary>
        internal static object WandleWert(object wert, Type zieltyp)
        {
            // Nullable targets are converted to their underlying type. For example, int? with
            // provider value 5L: 5L is not an int, so Convert.ChangeType yields 5.
            Type ziel = Nullable.GetUnderlyingType(zieltyp) ?? zieltyp;
            if (ziel.IsInstanceOfType(wert))
            {
                return wert;
            }
            if (ziel.IsEnum)
            {
                // Enums are converted through their underlying type first, so a numeric 2 becomes
                // the member with value 2, even for byte-based enums.
                return Enum.ToObject(ziel, Convert.ChangeType(wert, Enum.GetUnderlyingType(ziel), CultureInfo.InvariantCulture));
            }
            if (ziel == typeof(Guid))
            {
                // A byte[] must hold 16 bytes for the Guid constructor; any other value is parsed
                // as a string.
                return wert is byte[] bytes ? new Guid(bytes) : Guid.Parse(Convert.ToString(wert, CultureInfo.InvariantCulture));
            }
            // The invariant culture keeps parsing independent of the server locale, so the string
            // 1.5 becomes decimal 1.5. Decimal to int rounds to even: 2.5 gives 2.
            return Convert.ChangeType(wert, ziel, CultureInfo.InvariantCulture);
        }

        private static int _OrdinalVon(IDataRecord datensatz, string spalte)
        {
            for (int i = 0; i < datensatz.FieldCount; i++)
            {
                if (string.Equals(datensatz.GetName(i), spalte, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private DbCommand _ErstelleBefehl(string sqlStatement, IDataParameter[] parameter, CommandType typ)
        {
            // Creates a new command per call on the access's connection; a null parameter array
            // adds nothing.
            DbCommand befehl = _Zugriff.Verbindung.CreateCommand();
            befehl.CommandText = sqlStatement;
            befehl.CommandType = typ;
            if (parameter != null)
            {
                foreach (IDataParameter einzelner in parameter)
                {
                    befehl.Parameters.Add(einzelner);
                }
            }
            return befehl;
        }
    }
}
