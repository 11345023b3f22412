// Stand-in für SQL Server: Leser, der die SQLite-Werte in die .NET-Typen wandelt, die SQL Server
// für die deklarierten Spaltentypen liefert (smallint → short, bit → bool, decimal → decimal, …).
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class StandInLeser : DbDataReader
    {
        private readonly SqliteDataReader _Leser;
        private readonly SqliteCommand _Befehl;
        private Action _BeimSchliessen;

        /// <param name="beimSchliessen">Was dem Batch nach der Abfrage folgt; läuft einmal, wenn der Leser geschlossen wird.</param>
        public StandInLeser(SqliteDataReader leser, SqliteCommand befehl, Action beimSchliessen = null)
        {
            _Leser = leser;
            _Befehl = befehl;
            _BeimSchliessen = beimSchliessen;
        }

        public override int FieldCount => _Leser.FieldCount;
        public override bool HasRows => _Leser.HasRows;
        public override bool IsClosed => _Leser.IsClosed;
        public override int RecordsAffected => _Leser.RecordsAffected;
        public override int Depth => 0;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));

        public override bool Read() => _Leser.Read();
        public override bool NextResult() => _Leser.NextResult();
        public override string GetName(int ordinal) => _Leser.GetName(ordinal);
        public override int GetOrdinal(string name) => _Leser.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _Leser.GetDataTypeName(ordinal);
        /// <summary>
        /// A declared type outside the mapping, such as a computed expression, reports object here,
        /// whereas SqlDataReader reports the column's actual CLR type.
        /// </summary>
        public override Type GetFieldType(int ordinal) => _ClrTypFuer(_Leser.GetDataTypeName(ordinal)) ?? typeof(object);
        public override bool IsDBNull(int ordinal) => _Leser.IsDBNull(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        public override void Close()
        {
            _Leser.Close();
            // Closing also disposes the command and then runs the rest of the batch once, which
            // SqlDataReader.Close does not do.
            _Befehl.Dispose();
            Action beimSchliessen = _BeimSchliessen;
            _BeimSchliessen = null;
            beimSchliessen?.Invoke();
        }

        public override object GetValue(int ordinal)
        {
            if (_Leser.IsDBNull(ordinal))
            {
                return DBNull.Value;
            }
            object wert = _Leser.GetValue(ordinal);
            string typname = _Leser.GetDataTypeName(ordinal);
            Type ziel = _ClrTypFuer(typname) ?? _TypDesArguments(ordinal);
            if (ziel == null)
            {
                // Ausdruck ohne deklarierten Typ: SQL Server liefert hier int bzw. decimal.
                if (wert is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
                if (wert is double d) return (decimal)d;
                return wert;
            }
            if (ziel == typeof(Guid)) return wert is byte[] b ? new Guid(b) : Guid.Parse(Convert.ToString(wert, CultureInfo.InvariantCulture));
            if (ziel == typeof(DateTime) && wert is string s) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            if (ziel == typeof(string)) return wert is byte[] ? wert : Convert.ToString(wert, CultureInfo.InvariantCulture);
            if (ziel == typeof(byte[])) return wert;
            try
            {
                return Convert.ChangeType(wert, ziel, CultureInfo.InvariantCulture);
            }
            catch (Exception fehler) when (fehler is FormatException || fehler is InvalidCastException || fehler is OverflowException)
            {
                // A value that cannot be converted comes back as the raw SQLite value, whereas
                // SqlDataReader returns values of the column's type.
                return wert;
            }
        }

        /// <summary>
        /// SQL Server gibt MIN, MAX und ISNULL den Typ ihres Arguments: ISNULL(MIN(spalte), 0) hat den Typ der Spalte.
        /// </summary>
        private Type _TypDesArguments(int ordinal)
        {
            // The type of MIN or MAX comes from the first column with the same name in any table
            // of the database, ignoring any table qualifier, whereas the real server knows the
            // source column.
            var treffer = Regex.Match(_Leser.GetName(ordinal), @"^\s*(?:IFNULL\s*\(\s*)?(?:MIN|MAX)\s*\(\s*(?:\w+\.)?(\w+)\s*\)", RegexOptions.IgnoreCase);
            if (!treffer.Success)
            {
                return null;
            }
            using (var befehl = _Befehl.Connection.CreateCommand())
            {
                befehl.CommandText = "SELECT p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND p.name = @spalte COLLATE NOCASE LIMIT 1";
                befehl.Parameters.AddWithValue("@spalte", treffer.Groups[1].Value);
                return _ClrTypFuer(befehl.ExecuteScalar() as string);
            }
        }

        public override int GetValues(object[] values)
        {
            int anzahl = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < anzahl; i++) values[i] = GetValue(i);
            return anzahl;
        }

        private static Type _ClrTypFuer(string typname)
        {
            string typ = (typname ?? string.Empty).ToLowerInvariant();
            int klammer = typ.IndexOf('(');
            if (klammer >= 0) typ = typ.Substring(0, klammer);
            switch (typ.Trim())
            {
                case "tinyint": return typeof(byte);
                case "smallint": return typeof(short);
                case "int": return typeof(int);
                case "bigint": return typeof(long);
                case "bit": return typeof(bool);
                case "decimal": case "numeric": case "money": case "smallmoney": return typeof(decimal);
                case "float": return typeof(double);
                case "datetime": case "date": case "smalldatetime": case "datetime2": return typeof(DateTime);
                case "uniqueidentifier": return typeof(Guid);
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": return typeof(string);
                case "varbinary": case "binary": case "image": return typeof(byte[]);
                default: return null;
            }
        }

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => (Guid)GetValue(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _Leser.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _Leser.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    }
}
