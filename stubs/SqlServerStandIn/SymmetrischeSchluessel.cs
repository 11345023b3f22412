// Stand-in für SQL Server: symmetrische Schlüssel der Spaltenverschlüsselung (OPEN/CLOSE SYMMETRIC KEY,
// Key_Guid, ENCRYPTBYKEY, DECRYPTBYKEY) mit einer eigenen umkehrbaren Umwandlung. Wie auf dem Server ist ein
// geöffneter Schlüssel an die Sitzung (Verbindung) gebunden; ohne ihn liefern ENCRYPTBYKEY und DECRYPTBYKEY NULL.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Eine Anweisung OPEN SYMMETRIC KEY … bzw. CLOSE SYMMETRIC KEY ….</summary>
    public sealed class Schluesselanweisung
    {
        public bool Oeffnen { get; set; }

        /// <summary>Name des Schlüssels.</summary>
        public string Schluessel { get; set; }
    }

    /// <summary>Ein Teil eines Batches: SQL oder eine Schlüsselanweisung.</summary>
    public sealed class Batchteil
    {
        public string Sql { get; set; }

        public Schluesselanweisung Anweisung { get; set; }
    }

    internal static class SymmetrischeSchluessel
    {
        private const int _GuidLaenge = 16;
        private const int _IvLaenge = 8;

        private static readonly ConcurrentDictionary<long, HashSet<string>> _OffeneSchluessel = new ConcurrentDictionary<long, HashSet<string>>();

        internal static string Normalisiere(string name)
        {
            return name == null ? null : name.Trim().Trim('[', ']').ToUpperInvariant();
        }

        /// <summary>Die GUID des Schlüssels, wie Key_Guid sie liefert: aus dem Namen abgeleitet und gleichbleibend.</summary>
        internal static Guid GuidFuer(string name)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes("KEY_GUID:" + Normalisiere(name))));
            }
        }

        internal static void FuehreAus(long sitzung, Schluesselanweisung anweisung)
        {
            HashSet<string> offen = _OffeneSchluessel.GetOrAdd(sitzung, _ => new HashSet<string>());
            lock (offen)
            {
                if (anweisung.Oeffnen)
                {
                    offen.Add(Normalisiere(anweisung.Schluessel));
                }
                else
                {
                    offen.Remove(Normalisiere(anweisung.Schluessel));
                }
            }
        }

        /// <summary>Ende der Sitzung: ihre geöffneten Schlüssel sind geschlossen.</summary>
        internal static void BeendeSitzung(long sitzung)
        {
            _OffeneSchluessel.TryRemove(sitzung, out _);
        }

        private static string _OffenerSchluesselMit(long sitzung, Guid guid)
        {
            if (!_OffeneSchluessel.TryGetValue(sitzung, out HashSet<string> offen))
            {
                return null;
            }
            lock (offen)
            {
                return offen.FirstOrDefault(name => GuidFuer(name) == guid);
            }
        }

        /// <summary>ENCRYPTBYKEY(guid, wert): NULL, wenn der Schlüssel der GUID in der Sitzung nicht geöffnet ist.</summary>
        internal static byte[] Verschluessele(long sitzung, object keyGuid, object wert)
        {
            byte[] klartext = _BytesVon(wert);
            if (klartext == null || keyGuid == null || keyGuid is DBNull)
            {
                return null;
            }
            Guid guid = keyGuid is byte[] guidBytes ? new Guid(guidBytes) : Guid.Parse(Convert.ToString(keyGuid, CultureInfo.InvariantCulture));
            string schluessel = _OffenerSchluesselMit(sitzung, guid);
            if (schluessel == null)
            {
                return null;
            }
            byte[] iv = RandomNumberGenerator.GetBytes(_IvLaenge);
            byte[] ergebnis = new byte[_GuidLaenge + _IvLaenge + klartext.Length];
            guid.ToByteArray().CopyTo(ergebnis, 0);
            iv.CopyTo(ergebnis, _GuidLaenge);
            _Verknuepfe(schluessel, iv, klartext, 0, ergebnis, _GuidLaenge + _IvLaenge);
            return ergebnis;
        }

        /// <summary>DECRYPTBYKEY(wert): NULL, wenn der Wert kein Geheimtext ist oder sein Schlüssel in der Sitzung nicht geöffnet ist.</summary>
        internal static byte[] Entschluessele(long sitzung, object wert)
        {
            if (!(wert is byte[] geheimtext) || geheimtext.Length < _GuidLaenge + _IvLaenge)
            {
                return null;
            }
            string schluessel = _OffenerSchluesselMit(sitzung, new Guid(geheimtext.AsSpan(0, _GuidLaenge)));
            if (schluessel == null)
            {
                return null;
            }
            byte[] iv = geheimtext.AsSpan(_GuidLaenge, _IvLaenge).ToArray();
            byte[] klartext = new byte[geheimtext.Length - _GuidLaenge - _IvLaenge];
            _Verknuepfe(schluessel, iv, geheimtext, _GuidLaenge + _IvLaenge, klartext, 0);
            return klartext;
        }

        private static byte[] _BytesVon(object wert)
        {
            switch (wert)
            {
                case null: return null;
                case DBNull _: return null;
                case byte[] bytes: return bytes;
                case string text: return Encoding.UTF8.GetBytes(text);
                default: return Encoding.UTF8.GetBytes(Convert.ToString(wert, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Verknüpft die Bytes mit einem Schlüsselstrom aus Schlüsselname und IV (XOR, also umkehrbar).</summary>
        private static void _Verknuepfe(string schluessel, byte[] iv, byte[] quelle, int quellStart, byte[] ziel, int zielStart)
        {
            byte[] geheimnis = Encoding.UTF8.GetBytes("SqlServerStandIn:" + schluessel);
            int anzahl = quelle.Length - quellStart;
            byte[] block = null;
            for (int i = 0; i < anzahl; i++)
            {
                if (i % 32 == 0)
                {
                    byte[] eingabe = geheimnis.Concat(iv).Concat(BitConverter.GetBytes(i / 32)).ToArray();
                    block = SHA256.HashData(eingabe);
                }
                ziel[zielStart + i] = (byte)(quelle[quellStart + i] ^ block[i % 32]);
            }
        }
    }
}
