/*
 * Walks through the data access layer end to end. It reads the connection text and configures the
 * global factory. It then uses mappers from DatenMapperFabrik to insert, change and delete contact
 * records of customer 4711, and shows a save that fails. Finally it stores and searches services,
 * runs a booking and lists the procedure calls recorded in the __prozeduraufrufe table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using SqlServerStandIn;

// Die Anwendung stellt die Datenbank ein: hier der SQL-Server-Stand-in mit dem Schema der Bibliothek.
string verbindung = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.txt")).Trim();
// Must run before any mapper or executor is created, because executors without an injected access
// fetch it from this factory. Trim drops a trailing line break from the file's text.
DatenzugriffFabrik.Konfiguriere(SqlServerStandInFabrik.Instance, verbindung);

var parameter = new ServerParameter { Mandant = 1, Editor = 1, UserId = "beispiel", Sprache = "DE" };
IDbZugriff dbZugriff = DatenMapperFabrik.Erzeuge<IDbZugriff>();

// Die Fabrik wählt den Mapper nach Option 5010 (verschlüsselte Datenbank); hier ist sie nicht gesetzt.
IKdapMapper kdapMapper = DatenMapperFabrik.Erzeuge<IKdapMapper>(parameter, dbZugriff);
Console.WriteLine("Mapper für Ansprechpartner: " + kdapMapper.GetType().Name);
// Status Neu makes Speichere run the insert statement rather than the update.
kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 1, kdap_key_kund = 4711, kdap_key_kdap = 1, kdap_name = "Anna Berg", kdap_mail = "anna@example.org", kdap_hauptansprechpartner = true, kdap_editdat = DateTime.Now, Status = ElementStatus.Neu });
kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 1, kdap_key_kund = 4711, kdap_key_kdap = 2, kdap_name = "Bernd Kurz", kdap_telefon = "0431 123", kdap_editdat = DateTime.Now, Status = ElementStatus.Neu });
Zeige("gespeichert");

// Single throws unless exactly one loaded record has key 2.
Kdap bernd = kdapMapper.HoleAlle(parameter).Single(k => k.kdap_key_kdap == 2);
bernd.kdap_position = "Einkauf";
// Speichere inserts only for status Neu; any other status of the loaded record leads to the update
// statement.
kdapMapper.Speichere(parameter, bernd);
Zeige("geändert");

kdapMapper.Loesche(parameter, kdapMapper.HoleAlle(parameter).Single(k => k.kdap_key_kdap == 1));
Zeige("gelöscht");
Console.WriteLine("Höchster Ansprechpartner-Schlüssel: " + kdapMapper.ErmittleMaxKeyKdapFuer(parameter, 4711));

// Save errors are not thrown. They are collected in AktuelleFehlermeldungen, which the next line
// prints.
kdapMapper.Speichere(parameter, new Kdap { kdap_mandant = 0, kdap_key_kund = 4711, kdap_key_kdap = 3, Status = ElementStatus.Neu });
Console.WriteLine("Fehler beim Speichern ohne Mandant: " + kdapMapper.AktuelleFehlermeldungen);

IServMapper servMapper = DatenMapperFabrik.Erzeuge<IServMapper>();
servMapper.Speichere(parameter, new Serv { serv_mandant = 1, serv_key_serv = 1, serv_serv = "1", serv_bez = "Änderungsschneiderei", serv_editdat = DateTime.Now, Status = ElementStatus.Neu });
servMapper.Speichere(parameter, new Serv { serv_mandant = 1, serv_key_serv = 2, serv_serv = "2", serv_bez = "Änderung Hose", serv_editdat = DateTime.Now, Status = ElementStatus.Neu });
Console.WriteLine("Nächstes Service-Kennzeichen: " + servMapper.HoleNeuesKennzeichen(parameter));

// Suche über den Suchadapter der Services.
var treffer = new AbbildungSucheMapper().HoleSuchergebnisFuer(parameter, "Änderung*", 10, new AbbildungSucheAdapterFactory().AdapterFuer(GruppierungsebeneTyp.ServSuche));
// Cast throws if the adapter yields items that are not ServSuche.
Console.WriteLine("Suche \"Änderung*\": " + string.Join(", ", treffer.Cast<ServSuche>().Select(s => s.serv_serv + " " + s.serv_bez)));

// Buchung: die Prozedur läuft in der echten Datenbank; der Stand-in protokolliert den Aufruf.
var buchung = DatenMapperFabrik.Erzeuge<IAusfuehrerDispoAenderung>().Execute(parameter, new BuchungsparameterDispoAenderung
{
    KeyAgru = 5, KeyAaus = 1, BestNr = 7, LfdNr = 1, Waehrung = "EUR",
    Positionen = new List<BuchungsparameterDispoAenderungPosition> { new BuchungsparameterDispoAenderungPosition { KeyFili = 1, PosRef = 3, EkNetto = 9m, VkSollBrutto = 29.95m } }
});
// A missing or error-free booking result prints keine.
Console.WriteLine("Dispo-Änderung gebucht, Fehler: " + (buchung.Buchungsfehler == null || !buchung.Buchungsfehler.HatFehler() ? "keine" : buchung.Buchungsfehler.ToString()));
// The reader is disposed by the using block; the empty parameter array passes no parameters.
using (IDataReader aufrufe = DatenMapperFabrik.Erzeuge<IAbfragenAusfuehrer>().ErstelleReader(parameter, "SELECT prozedur, parameter FROM __prozeduraufrufe", new IDataParameter[0], CommandType.Text))
{
    while (aufrufe.Read())
    {
        Console.WriteLine("  Aufruf " + aufrufe.GetString(0) + ": " + aufrufe.GetString(1));
    }
}

// Local function that captures kdapMapper and parameter. It reloads all records on each call and
// sorts them by key, so each listing shows the database after the preceding step.
void Zeige(string was)
{
    Console.WriteLine("Ansprechpartner " + was + ":");
    foreach (Kdap kdap in kdapMapper.HoleAlle(parameter).OrderBy(k => k.kdap_key_kdap))
    {
        Console.WriteLine($"  {kdap.kdap_key_kund}/{kdap.kdap_key_kdap} {kdap.kdap_name} {kdap.kdap_position} {kdap.kdap_mail}{kdap.kdap_telefon}");
    }
}
