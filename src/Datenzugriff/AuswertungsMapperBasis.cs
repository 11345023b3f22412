/*
 * Turns the rows of an evaluation query into a list of T1, one row at a time. A public
 * ErmittleAuswertungsdaten call stores the server parameters (the longer overload also stores
 * grouping levels and references) and opens a reader through the query executor. It hands the
 * reader to _ErmittleDaten, which points _AktuellerDatensatz at each row and asks the subclass to
 * build an element from it. The protected helpers all read from _AktuellerDatensatz, so they give
 * meaningful values only while that loop runs. The reduction mode chosen at construction decides
 * which reduction columns are read and how ReduWert is formed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public abstract class AuswertungsMapperBasis<T1> : IAuswertungsMapper<T1> where T1: new()
    {
        /// <summary>
        /// Fixed for the mapper's lifetime. Only VkIstZuVkAkt and VkIstZuVkSoll are handled; any
        /// other value makes _SetzeReduzierungenAnhandDerAktuellenOption throw.
        /// </summary>
        private readonly ReduzierungsBerechnung _Reduzierungsberechnung;
        protected readonly IAbfragenAusfuehrer _AbfragenAusfuehrer;
        protected readonly IAuswertungsdatenBerechner _AuswertungsdatenBerechner;
        /// <summary>
        /// Holds the reader itself, not a copy: after the next Read() it shows the next row.
        /// </summary>
        protected IDataRecord _AktuellerDatensatz;
        /// <summary>
        /// Only the longer ErmittleAuswertungsdaten overload sets this and _Referenzen. The shorter
        /// one leaves whatever an earlier call stored on the same instance.
        /// </summary>
        protected IList<Auswertungsgruppierungsebene> _Gruppierungsebenen;
        protected List<int> _Referenzen;
        protected ServerParameter _ServerParameter;

        protected AuswertungsMapperBasis(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner)
        {
            _AbfragenAusfuehrer = abfragenAusfuehrer;
            _AuswertungsdatenBerechner = auswertungsdatenBerechner;
            _Reduzierungsberechnung = reduzierungsBerechnung;
        }

        public IList<T1> ErmittleAuswertungsdaten(ServerParameter serverParameter, string selectStatement, Dictionary<string, object> parameter)
        {
            _ServerParameter = serverParameter;
            // The reader is disposed only after _ErmittleDaten has read every row into the
            // returned list.
            using (var reader = _AbfragenAusfuehrer.ErstelleReader(serverParameter, selectStatement, parameter, CommandType.Text))
            {
                return _ErmittleDaten(reader);
            }
        }

        public IList<T1> ErmittleAuswertungsdaten(ServerParameter serverParameter,
                                                   string selectStatement, Dictionary<string, object> selectStatementParameter,
                                                   IList<Auswertungsgruppierungsebene> gruppierungsebenen,  List<int> referenzen)
        {
            // Set before delegating, because the subclass reads this state while the rows are
            // mapped.
            _ServerParameter = serverParameter;
            _Gruppierungsebenen = gruppierungsebenen;
            _Referenzen = referenzen;
            return ErmittleAuswertungsdaten(serverParameter, selectStatement, selectStatementParameter);
        }

        /// <summary>
        /// The three Setze methods are empty hooks. A subclass overrides the ones it needs, and on
        /// other mappers calling them has no effect.
        /// </summary>
        public virtual void SetzeFilter(IList<Filterkriterium> filterErgebnis)
        {
        }

        public virtual void SetzeListentyp(string listentyp)
        {
        }

        public virtual void SetzeArtikelListenDefinition(IDictionary<int, ListenDefinition> artikellistenDefinitionen)
        {
            
        }

        /// <summary>
        /// A null reader gives an empty list. Rows for which the subclass returns null are skipped;
        /// for example, 5 rows with 2 nulls give 3 elements.
        /// </summary>
        protected virtual List<T1> _ErmittleDaten(IDataReader reader)
        {
            var ergebnis = new List<T1>();
            if (reader == null) return ergebnis;
            while (reader.Read())
            {
                _AktuellerDatensatz = reader;
                var element = _ErmittleDatenAusDemAktuellenDatensatz();
                if (element != null)
                {
                    ergebnis.Add(element);
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Accepts a plain column name or a select-list expression: for "x.Menge AS Summe" the
        /// reader column is "Summe". The match is case-sensitive, so " as " is left as is.
        /// </summary>
        protected T2 _ErmittleWertAus<T2>(string feldname)
        {
            if (feldname.Contains(" AS "))
            {
                feldname = feldname.Split(new[] {" AS "}, StringSplitOptions.None)[1];
            }
            return _AbfragenAusfuehrer.ErmittleWert<T2>(_AktuellerDatensatz, feldname);
        }

        /// <summary>
        /// Reads twenty raw figures, each from the prefix plus a fixed suffix; with prefix
        /// "data_BLK_B_", Menge comes from "data_BLK_B_Menge". BtEk reads the suffix "BT_EKWERT".
        /// ReduMenge and ReduWert are not set here.
        /// </summary>
        protected Auswertungsdaten _ErmittleAuswertungsdatenAusAbfrage(string spaltenpraefix)
        {
            return new Auswertungsdaten
            {
                Menge = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, spaltenpraefix + "Menge"),
                EkBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "EkBrutto"),
                EkNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "EkNetto"),
                BtEk = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "BT_EKWERT"),
                EkKosten = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "EkKosten"),
                VkAktBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkAktBrutto"),
                VkAktNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkAktNetto"),
                VkAuswertBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkAuswertBrutto"),
                VkAuswertNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkAuswertNetto"),
                AvgVkBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "AvgVkBrutto"),
                AvgVkNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "AvgVkNetto"),
                VkIstBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkIstBrutto"),
                VkIstNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkIstNetto"),
                VkSollChargeBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkSollChargeBrutto"),
                VkSollChargeNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "VkSollChargeNetto"),
                ReduWertBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "ReduWertBrutto"),
                ReduWertNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "ReduWertNetto"),
                KalkverlustBrutto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "KalkverlustBrutto"),
                KalkverlustNetto = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, spaltenpraefix + "KalkverlustNetto"),
                AnzahlArtikel = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, spaltenpraefix + "AnzahlArtikel"),
            };
        }

        /// <summary>
        /// The order matters: raw values first, then the reduction fields, then the optional
        /// calculator, which therefore receives ReduMenge and ReduWert already filled. Without a
        /// calculator the values are returned as read. This overload passes an integer calculation
        /// kind, default 0.
        /// </summary>
        protected virtual Auswertungsdaten _ErmittleAuswertungsdaten(string spaltenpraefix, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen = 0)
        {
            var ergebnis = _ErmittleAuswertungsdatenAusAbfrage(spaltenpraefix);
            _SetzeReduzierungenAnhandDerAktuellenOption(ergebnis, spaltenpraefix);
            if (_AuswertungsdatenBerechner != null)
            {
                _AuswertungsdatenBerechner.SetzeBerechneteWerteIn(ergebnis, vorgang, berechnungsArtDerKennzahlen);
            }
            return ergebnis;
        }

        /// <summary>
        /// Same three steps as the overload above, but the calculator receives an options object
        /// instead of an integer kind.
        /// </summary>
        protected Auswertungsdaten _ErmittleAuswertungsdaten(string spaltenpraefix, AuswertungsvorgangTyp vorgang, IAuswertungsOptionen auswertungsOptionen)
        {
            var ergebnis = _ErmittleAuswertungsdatenAusAbfrage(spaltenpraefix);
            _SetzeReduzierungenAnhandDerAktuellenOption(ergebnis, spaltenpraefix);
            if (_AuswertungsdatenBerechner != null)
            {
                _AuswertungsdatenBerechner.SetzeBerechneteWerteIn(ergebnis, vorgang, auswertungsOptionen);
            }
            return ergebnis;
        }

        /// <summary>
        /// Needs ReduWertBrutto and KalkverlustBrutto already read. VkIstZuVkAkt reads ReduMenge
        /// from prefix+"ReduMenge" and uses ReduWertBrutto. VkIstZuVkSoll reads
        /// prefix+"GesamtReduMenge" and adds the calculation loss, for example 12.50 + 3.00 =
        /// 15.50.
        /// </summary>
        protected void _SetzeReduzierungenAnhandDerAktuellenOption(Auswertungsdaten ergebnis, string spaltenpraefix)
        {
            switch (_Reduzierungsberechnung)
            {
                case ReduzierungsBerechnung.VkIstZuVkAkt:
                    ergebnis.ReduMenge = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, spaltenpraefix + "ReduMenge");
                    ergebnis.ReduWert = ergebnis.ReduWertBrutto;
                    break;

                case ReduzierungsBerechnung.VkIstZuVkSoll:
                    ergebnis.ReduMenge = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, spaltenpraefix + "GesamtReduMenge");
                    ergebnis.ReduWert = ergebnis.ReduWertBrutto + ergebnis.KalkverlustBrutto;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Levels count from 1, so level 1 reads entry 0. With no levels set, or fewer than ebene,
        /// the result is empty; for example, 2 levels and ebene 3 give "".
        /// </summary>
        protected string _ErmittleFeldnameBezeichnung(int ebene)
        {
            if (_Gruppierungsebenen != null && _Gruppierungsebenen.Count >= ebene)
            {
                return _Gruppierungsebenen[ebene - 1].SpaltennameFuerBezeichnung;
            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as _ErmittleFeldnameBezeichnung, but returns the Kennzeichen column name.
        /// </summary>
        protected string _ErmittleFeldnameKennzeichen(int ebene)
        {
            if (_Gruppierungsebenen != null && _Gruppierungsebenen.Count >= ebene)
            {
                return _Gruppierungsebenen[ebene - 1].SpaltennameFuerKennzeichen;
            }
            return string.Empty;
        }

        /// <summary>
        /// Called once per row while _AktuellerDatensatz is positioned on it; returning null drops
        /// the row.
        /// </summary>
        protected abstract T1 _ErmittleDatenAusDemAktuellenDatensatz();
    }
}
