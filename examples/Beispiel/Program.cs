using System;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using SqlServerStandIn;

// Die Anwendung stellt die Datenbank ein: hier der SQL-Server-Stand-in mit dem Schema der Bibliothek.
string verbindung = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.txt")).Trim();
DatenzugriffFabrik.Konfiguriere(SqlServerStandInFabrik.Instance, verbindung);

var parameter = new ServerParameter { Mandant = 1, Editor = 1, UserId = "beispiel", Sprache = "DE" };

var kdapMapper = new KdapMapper();
kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 1, kdap_key_kund = 4711, kdap_key_kdap = 1, kdap_name = "Anna Berg", kdap_mail = "anna@example.org", kdap_hauptansprechpartner = true, kdap_editdat = DateTime.Now, Status = ElementStatus.Neu });
kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 1, kdap_key_kund = 4711, kdap_key_kdap = 2, kdap_name = "Bernd Kurz", kdap_telefon = "0431 123", kdap_editdat = DateTime.Now, Status = ElementStatus.Neu });
Zeige("gespeichert");

Kdap bernd = kdapMapper.HoleAlle(parameter).Single(k => k.kdap_key_kdap == 2);
bernd.kdap_position = "Einkauf";
kdapMapper.Speichere(parameter, bernd);
Zeige("geändert");

kdapMapper.Loesche(parameter, kdapMapper.HoleAlle(parameter).Single(k => k.kdap_key_kdap == 1));
Zeige("gelöscht");
Console.WriteLine("Höchster Ansprechpartner-Schlüssel: " + kdapMapper.ErmittleMaxKeyKdapFuer(parameter, 4711));

kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 0, kdap_key_kund = 4711, kdap_key_kdap = 3, Status = ElementStatus.Neu });
Console.WriteLine("Fehler beim Speichern ohne Mandant: " + kdapMapper.AktuelleFehlermeldungen);

var servMapper = new ServMapper();
servMapper.Speichere(parameter, new Serv { serv_mandant = 1, serv_key_serv = 1, serv_serv = "1", serv_bez = "Änderungsschneiderei", serv_editdat = DateTime.Now, Status = ElementStatus.Neu });
Console.WriteLine("Service gespeichert, nächstes Kennzeichen: " + servMapper.HoleNeuesKennzeichen(parameter));

void Zeige(string was)
{
    Console.WriteLine("Ansprechpartner " + was + ":");
    foreach (Kdap kdap in kdapMapper.HoleAlle(parameter).OrderBy(k => k.kdap_key_kdap))
    {
        Console.WriteLine($"  {kdap.kdap_key_kund}/{kdap.kdap_key_kdap} {kdap.kdap_name} {kdap.kdap_position} {kdap.kdap_mail}{kdap.kdap_telefon}");
    }
}
