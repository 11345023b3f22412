/*
 * Builds the query objects for reports from two choices: a column-list type and a process type.
 * ErstelleAuswertungsvorgang first builds a fresh column list for the column-list type and
 * optionally narrows it to requested names. It then picks an SQL predicate and a sign flag from
 * the process type and passes all of it to the ErzeugeObjekt delegate, which by default picks a
 * concrete class by column-list type. Each column carries an SQL declaration and an aggregate
 * statement, and many statements keep a {0} placeholder that this class leaves unfilled. Enum
 * values with no case in the filter or column-list switches throw instead of falling back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    // ***********************************************************
    /// <summary>
    ///     Fabrik für die Erstellung von Auswertungsvorgängen.
    ///     Von hier aus wird steuert auch die Spaltenliste und die Filter anhand des angeforderten Auswertungsvorgangs.
    /// </summary>
    public class AuswertungsvorgangFabrik : IAuswertungsvorgangFabrik
    {
        /// <summary>
        /// Constructor used for the final object, with arguments in this order: column-list type,
        /// columns, prefix, filter, sign flag, spaltenBeruecksichtigen. Being internal, code in the
        /// same assembly can swap it to control which object ErstelleAuswertungsvorgang returns.
        /// </summary>
        internal Func<SpaltenlistenTyp, IList<Ergebnisspalte>, string, string, bool, bool, IAuswertungsvorgang> ErzeugeObjekt;


        public AuswertungsvorgangFabrik()
        {
            // Default wiring. If the field is later set to null, ErstelleAuswertungsvorgang throws
            // when it invokes it.
            ErzeugeObjekt = _ErzeugeNeuenAuswertungsvorgang;
        }

        /// <summary>
        ///     Erstellt einen Objekt vom Typ IAuswertungsvorgang.
        ///     Dieser beinhaltet die Filter und Spalten der Abfrage.
        /// </summary>
        /// <param name="spaltenlistenTyp">Entscheidungsgrundlage für die Wahl der Spaltenlist</param>
        /// <param name="vorgang">Verschiedene Vorgänge. Ausschlaggebender Parameter für den zu veraendernden Standardfilter.</param>
        /// <param name="vorgangsPraefix">Vorgang</param>
        /// <param name="spaltenBeruecksichtigen">Wenn Zeilenvorgang, dann ignorieren. Represäsentiert WITH UNION ALL von Original und dem mit vorzeichen vertauschten.</param>
        /// <param name="listeErgebnisSpalten">Eine Liste von Zeichenketten, wobei die Zeichenkette den Anfang eines Spaltennamen repräsentiert.</param>
        public IAuswertungsvorgang ErstelleAuswertungsvorgang(SpaltenlistenTyp spaltenlistenTyp,
            AuswertungsvorgangTyp vorgang,
            string vorgangsPraefix,
            bool spaltenBeruecksichtigen = true, List<string> listeErgebnisSpalten = null)
        {
            // The full list is built before narrowing. Each builder returns a new list, so
            // removing columns never affects another call.
            var spaltenliste = _ErzeugeSpaltenliste(spaltenlistenTyp);
            // A null name list keeps every column. An empty, non-null list removes all of them.
            spaltenliste = _EntferneNichtAusgewaehlteSpalten(spaltenliste, listeErgebnisSpalten);

            // Runs before the object is created, so a process type with no filter case throws
            // ArgumentOutOfRangeException and nothing is constructed.
            var filter = _ErmittleFilter(vorgang);
            // The Umsatz flag is what the created object receives as its vorzeichenUmdrehen
            // argument.
            var istUmsatz = _IstUmsatz(vorgang);

            var rv = ErzeugeObjekt(spaltenlistenTyp, spaltenliste, vorgangsPraefix, filter, istUmsatz, spaltenBeruecksichtigen);
            // Set after construction, so it overrides any value the constructor chose. For
            // example, Verkaufswerte gives false and BestandswertHv gives true.
            rv.HavingBeruecksichtigen = !_IstUmsatz(vorgang);

            return rv;
        }


        /// <summary>
        /// Returns the same list instance when no names are given. Otherwise it returns a new list
        /// in the original column order.
        /// </summary>
        private IList<Ergebnisspalte> _EntferneNichtAusgewaehlteSpalten(IList<Ergebnisspalte> spaltenListe, ICollection<string> listeErgebnisSpalten)
        {
            if (listeErgebnisSpalten == null)
            {
                return spaltenListe;
            }

            // A column stays if at least one requested entry matches it according to _PruefNamen.
            return spaltenListe.Where(x => { return _PruefNamen(listeErgebnisSpalten, x); }).ToList();
        }


        /// <summary>
        /// An entry counts as a name prefix, and the exact-equality check is also covered by
        /// StartsWith. For example, the entry "Vk" keeps VkAuswertBrutto, VkAktNetto and
        /// VkSollChargeBrutto, while "Menge" keeps Menge but not ReduMenge.
        /// </summary>
        private static bool _PruefNamen(ICollection<string> listeErgebnisSpalten, Ergebnisspalte x)
        {
            foreach (var spalte in listeErgebnisSpalten)
            {
                if (spalte == x.Name)
                {
                    return true;
                }

                if (x.Name.StartsWith(spalte))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Returns true for exactly six process types. Every other value, including ones with no
        /// filter case, gives false rather than throwing.
        /// </summary>
        private bool _IstUmsatz(AuswertungsvorgangTyp vorgang)
        {
            switch (vorgang)
            {
                case AuswertungsvorgangTyp.BestandIst:
                    return true;
                case AuswertungsvorgangTyp.Verkaufswerte:
                    return true;
                case AuswertungsvorgangTyp.VkBuchungenMonat:
                    return true;
                case AuswertungsvorgangTyp.VkReduzierungenMonat:
                    return true;
                case AuswertungsvorgangTyp.VkKalkverlustMonat:
                    return true;
                case AuswertungsvorgangTyp.AnzahlArtikelImVerkaufImMonatNurNatForte:
                    return true;
                default:
                    return false;
            }

        }

        /// <summary>
        /// Only three column-list types get a dedicated class. All others, including Bestandswerte
        /// and Verkaufswerte, fall back to the plain Auswertungsvorgang.
        /// SpaltenlistenTyp.AnzahlArtikel here is a different enum from
        /// AuswertungsvorgangTyp.Anzahlartikel.
        /// </summary>
        private IAuswertungsvorgang _ErzeugeNeuenAuswertungsvorgang(SpaltenlistenTyp spaltenlistenTyp, IList<Ergebnisspalte> spaltenliste, string praefix, string filter,
            bool vorzeichenUmdrehen, bool spaltenBeruecksichtigen)
        {
            switch (spaltenlistenTyp)
            {
                case SpaltenlistenTyp.VerkaufswerteAnteilJzkz:
                    return new AuswertungsvorgangVerkaufAnteilJzkz(spaltenliste, praefix, filter, vorzeichenUmdrehen, spaltenBeruecksichtigen);
                case SpaltenlistenTyp.AnzahlArtikel:
                    return new AuswertungsvorgangAnzahlArtikel(spaltenliste, praefix, filter, vorzeichenUmdrehen, spaltenBeruecksichtigen);
                case SpaltenlistenTyp.BestandswerteMonat:
                    return new AuswertungsvorgangBestandMonat(spaltenliste, praefix, filter, vorzeichenUmdrehen, spaltenBeruecksichtigen);
                default:
                    return new Auswertungsvorgang(spaltenliste, praefix, filter, vorzeichenUmdrehen, spaltenBeruecksichtigen);
            }
        }


        /// <summary>
        /// Maps each process type to an SQL predicate over the bkor_ columns. Monthly and
        /// non-monthly variants of the same process share one predicate, so they differ only in
        /// what the created object does with it.
        /// </summary>
        private string _ErmittleFilter(AuswertungsvorgangTyp vorgang)
        {
            // Every case either assigns a predicate or throws, so this initial empty value is
            // never returned.
            var rv = "";
            switch (vorgang)
            {
                case AuswertungsvorgangTyp.BestandswertHv:
                case AuswertungsvorgangTyp.BestandswertHvMonat:
                    rv = @"bkor_bestandsart = 'D'";
                    break;

                case AuswertungsvorgangTyp.JrBestandswert:
                    rv = @"bkor_bestandsart = 'D' and bkor_buchart in (2,3,101,91,92)";
                    break;

                case AuswertungsvorgangTyp.BestandswertJahresverlustHv:
                case AuswertungsvorgangTyp.BestandswertJahresverlustHvMonat:
                    rv = @"bkor_bestandsart IN ('B', 'T') AND bkor_buchart in (4, 5, 15, 17, 160, 161)";
                    break;

                case AuswertungsvorgangTyp.BestandIst:
                case AuswertungsvorgangTyp.BestandIstMonat:
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart IN (9, 16)";
                    break;

                case AuswertungsvorgangTyp.BestandswertJz:
                case AuswertungsvorgangTyp.BestandswertJzMonat:
                case AuswertungsvorgangTyp.BestandswertInventurJz:
                case AuswertungsvorgangTyp.BestandswertInventurJzMonat:
                    rv = @"bkor_bestandsart IN ('B', 'T', 'L')";
                    break;

                case AuswertungsvorgangTyp.Verkaufswerte:
                    rv = @"bkor_bestandsart IN ('B', 'F') AND bkor_buchart IN (9, 16)";
                    break;

                case AuswertungsvorgangTyp.VkBuchungenMonat:
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart = 9";
                    break;

                case AuswertungsvorgangTyp.VkReduzierungenMonat:
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart = 16";
                    break;

                case AuswertungsvorgangTyp.VkKalkverlustMonat:
                    rv = @"bkor_bestandsart = 'F' AND bkor_buchart IN (9, 16)";
                    break;

                case AuswertungsvorgangTyp.BestandswertBestandswert:
                    rv = @"bkor_bestandsart = 'T'";
                    break;

                case AuswertungsvorgangTyp.BestandswertBestandsWertLagermix:
                    rv = @"bkor_bestandsart = 'L'";
                    break;

                case AuswertungsvorgangTyp.Wareneingaenge:
                    rv = @"bkor_bestandsart = 'B'";
                    // Restricts rows to article groups present in a table whose name is the
                    // literal token <<%Tabellenname%>>. This method inserts the token but never
                    // replaces it.
                    rv += @" AND bkor_key_agru IN (select DISTINCT data_key_agru from dbo.[<<%Tabellenname%>>])";
                    break;

                case AuswertungsvorgangTyp.Anzahlartikel:
                    rv = @"bkor_bestandsart = 'B'";
                    break;

                case AuswertungsvorgangTyp.AnzahlArtikelImVerkaufImMonat:
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart in (9, 16)";
                    // Same article-group restriction as for Wareneingaenge, added on top of the
                    // sale and reduction booking types 9 and 16.
                    rv += @" AND bkor_key_agru IN (select DISTINCT data_key_agru from dbo.[<<%Tabellenname%>>])";
                    break;

                case AuswertungsvorgangTyp.RetourenquoteOnlineMonat:
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart in (9, 16)";
                    break;

                case AuswertungsvorgangTyp.AnzahlArtikelImVerkaufImMonatNurNatForte:
                    // A correlated subquery that keeps only branches of the same client
                    // (bkor_mandant) whose fili_onlinefiliale is 1. It reads dbo.fili with the
                    // NOLOCK table hint.
                    rv = @"bkor_bestandsart = 'B' AND bkor_buchart IN (9, 16) AND bkor_key_fili IN (SELECT fili_key_fili FROM dbo.fili WITH (NOLOCK) WHERE fili_mandant = bkor_mandant AND fili_onlinefiliale = 1)";
                    break;

                default:
                    // No predicate is defaulted, so any new process type needs its own case here.
                    // _IstUmsatz, by contrast, silently returns false for it.
                    throw new ArgumentOutOfRangeException(nameof(vorgang));
            }

            return rv;
        }


        /// <summary>
        /// Bestandswerte and BestandswerteMonat get the same eight columns. Komplett throws
        /// NotImplementedException and any value without a case throws ArgumentOutOfRangeException.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenliste(SpaltenlistenTyp gewaehlteSpaltenliste)
        {
            switch (gewaehlteSpaltenliste)
            {
                case SpaltenlistenTyp.Bestandswerte:
                case SpaltenlistenTyp.BestandswerteMonat:
                    return _ErzeugeSpaltenlisteBestand();
                case SpaltenlistenTyp.Verkaufswerte:
                    return _ErzeugeSpaltenlisteVerkauf();
                case SpaltenlistenTyp.VerkaufswerteAnteilJzkz:
                    return _ErzeugeSpaltenlisteVerkaufAnteilJzkz();
                case SpaltenlistenTyp.InventoryInvestmentWeVorZeitraum:
                    return _ErzeugeSpaltenlisteWeVorZeitraum();
                case SpaltenlistenTyp.InventoryInvestmentWeImZeitraum:
                    return _ErzeugeSpaltenlisteWeImZeitraum();
                case SpaltenlistenTyp.InventoryInvestmentVkVorZeitraum:
                    return _ErzeugeSpaltenlisteVkVorZeitraum();
                case SpaltenlistenTyp.InventoryInvestmentVkImZeitraum:
                    return _ErzeugeSpaltenlisteVkImZeitraum();
                case SpaltenlistenTyp.AnzahlArtikel:
                    return _ErzeugeSpaltenlisteAnzahlArtikel();
                case SpaltenlistenTyp.OnlineRetourenquote:
                    return _ErzeugeSpaltenlisteOnlineRetoure();
                case SpaltenlistenTyp.Komplett:
                    throw new NotImplementedException("Spaltenliste.Komplett");
                default:
                    throw new ArgumentOutOfRangeException(nameof(gewaehlteSpaltenliste));
            }
        }


        /// <summary>
        /// A single column that counts distinct article keys. Unlike the stock and sales lists, its
        /// statement has no {0} placeholder.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteAnzahlArtikel() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "AnzahlArtikel",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "COUNT(DISTINCT bkor_key_agru)",
            }
        };


        /// <summary>
        /// The purchase value is weighted by the literal token &lt;&lt;lcTage&gt;&gt;, which stays
        /// in the statement as written.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteWeVorZeitraum() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "BT_EKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "SUM(<<lcTage>> * bkor_menge * bkor_ek_netto)",
            },
        };


        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteWeImZeitraum() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                // Weights each booking by the days from its booking date to the period end, plus
                // one for positive quantities. For example, 10 days before the end with quantity 3
                // and net cost 2.00 gives (10+1)*3*2.00 = 66.00; with quantity -3 it gives
                // 10*-3*2.00 = -60.00.
                Name = "BT_EKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "SUM((DATEDIFF(DAY, bkor_budat, <<lcZeitraumEnde>>) + (CASE WHEN bkor_menge > 0 THEN 1 ELSE 0 END))* bkor_menge * bkor_ek_netto)",
            },
        };


        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteVkVorZeitraum() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                // The constant 0 keeps a BT_EKWERT column present under the same name and
                // declaration as in the other InventoryInvestment lists.
                Name = "BT_EKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "0"
            },
        };


        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteVkImZeitraum() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                // BT_EKWERT is again 0, while both V_ columns negate the quantity. A booking with
                // quantity -2 and net cost 5.00 therefore adds +10.00 to V_EKWERT.
                Name = "BT_EKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "0"
            },
            new Ergebnisspalte
            {
                Name = "V_EKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "SUM(-1 * bkor_menge * bkor_ek_netto)",
            },
            new Ergebnisspalte
            {
                Name = "V_VKWERT",
                SqlDeklaration = "NUMERIC(18,2) NOT NULL DEFAULT 0",
                Statement = "SUM(-1 * bkor_menge * bkor_vk_ist_netto)",
            },
        };


        /// <summary>
        /// Declared as List rather than IList so that _ErzeugeSpaltenlisteVerkauf can call AddRange
        /// on it. Each statement holds {0} inside the SUM, right after the product.
        /// </summary>
        private List<Ergebnisspalte> _ErzeugeSpaltenlisteBestand() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "Menge",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge{0})"
            },
            new Ergebnisspalte
            {
                Name = "EkBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_ek_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "EkNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_ek_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "EkKosten",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_ek_kosten{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkAuswertBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_auswert_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkAuswertNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_auswert_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkSollChargeBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_soll_charge_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkSollChargeNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_soll_charge_netto{0})",
            }
        };

        
        /// <summary>
        /// Yields 19 columns: the 8 stock columns first, then the 11 sales columns, in that order.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteVerkauf()
        {
            // The stock builder returns a new list each call, so appending here never changes the
            // list that Bestandswerte receives.
            var temp = _ErzeugeSpaltenlisteBestand();
            var zusatzSpalten = _ErzeugeListeZusatzspaltenVerkauf();

            temp.AddRange(zusatzSpalten);

            return temp;
        }


        /// <summary>
        /// ReduMenge and KalkVerlMenge multiply the quantity by their flag column. GesamtReduMenge
        /// counts the quantity once when the two flags sum above zero. For example, quantity 2 with
        /// both flags set to 1 gives 2 for each of the three columns, not 4 for the total.
        /// </summary>
        private IEnumerable<Ergebnisspalte> _ErzeugeListeZusatzspaltenVerkauf() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "VkAktBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_akt_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkAktNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_akt_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkIstBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_ist_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkIstNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_ist_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "ReduWertBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_reduzierung{0})",
            },
            new Ergebnisspalte
            {
                Name = "ReduWertNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_reduzierung_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "KalkverlustBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_kalkverlust_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "KalkverlustNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_kalkverlust_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "ReduMenge",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_Redu_kz{0})",
            },
            new Ergebnisspalte
            {
                Name = "KalkVerlMenge",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_Kalkverlust_kz{0})",
            },
            new Ergebnisspalte
            {
                Name = "GesamtReduMenge",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * (CASE WHEN bkor_Kalkverlust_kz + bkor_redu_kz > 0 THEN 1 ELSE 0 END){0})",
            }
        };

        /// <summary>
        /// Nine columns, mixing the stock and sales lists. It drops EkKosten and the VkAuswert pair
        /// and adds the VkAkt and VkIst pairs, keeping the {0} placeholder in each statement.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteVerkaufAnteilJzkz() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "Menge",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge{0})"
            },
            new Ergebnisspalte
            {
                Name = "EkBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_ek_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "EkNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_ek_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkAktBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_akt_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkAktNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_akt_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkIstBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_ist_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkIstNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_ist_netto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkSollChargeBrutto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_soll_charge_brutto{0})",
            },
            new Ergebnisspalte
            {
                Name = "VkSollChargeNetto",
                SqlDeklaration = "NUMERIC(13,2) NOT NULL DEFAULT 0",
                Statement = "SUM(bkor_menge * bkor_vk_soll_charge_netto{0})",
            }
        };


        /// <summary>
        /// Splits one row set by booking type. Type 9 quantities are negated, type 16 quantities
        /// are summed as stored, and all other types add 0. For example, rows (9, -5) and (16, 2)
        /// give OnlineVerkauf 5 and OnlineRetoure 2.
        /// </summary>
        private IList<Ergebnisspalte> _ErzeugeSpaltenlisteOnlineRetoure() => new List<Ergebnisspalte>
        {
            new Ergebnisspalte
            {
                Name = "OnlineVerkauf",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement =
                    "SUM(CASE WHEN bkor_buchart = 9 THEN -1 * bkor_menge ELSE 0 END)"
            },
            new Ergebnisspalte
            {
                Name = "OnlineRetoure",
                SqlDeklaration = "INT NOT NULL DEFAULT 0",
                Statement =
                    "SUM(CASE WHEN bkor_buchart = 16 THEN bkor_menge ELSE 0 END)"
            },
        };
    }
}
