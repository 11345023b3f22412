/*
 * Builds the criteria list for the supplier search from a ServerParameter and a StLiefSuche.
 * ErzeugeFilterFuer first stores both inputs in fields, then starts a new list with five fixed
 * criteria, then appends one criterion for each filled search field. The steps share state through
 * the fields and must run in that order, because the fixed criteria read _ServerParameter and the
 * later steps add to _Filter. Each call creates a new list, so a list returned earlier is not
 * changed by later calls.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
	public class StLiefFilterErsteller : IStLiefFilterErsteller
	{
		private List<Filterkriterium> _Filter;
		private ServerParameter _ServerParameter;
		private StLiefSuche _StLiefSuche;

		public List<Filterkriterium> ErzeugeFilterFuer(ServerParameter serverParameter, StLiefSuche stLiefSuche)
		{
			_SpeichereParameter(serverParameter, stLiefSuche);
			_SetzeStandardFilter();
			_ErweitereDenFilterUmDieEingaben();
			return _Filter;
		}

		private void _SpeichereParameter(ServerParameter serverParameter, StLiefSuche stLiefSuche)
		{
			_ServerParameter = serverParameter;
			_StLiefSuche = stLiefSuche;
		}

		private void _SetzeStandardFilter()
		{
			// The fixed criteria are: the tenant, a supplier number above 0, lief_deldat null, and
			// adre_typ and adre_ansart both equal to 1. All of them use AndMitKlammer.
			_Filter = new List<Filterkriterium>
			{
				Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Gleich, "lief_mandant", _ServerParameter.Mandant),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.GroesserAls, "lief_lief", 0m),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.IstNull, "lief_deldat", null),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Gleich, "adre_typ", (byte)1),
				Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Gleich, "adre_ansart", (short)1)
			};
		}

		private void _ErweitereDenFilterUmDieEingaben()
		{
			_BeruecksichtigeDieLieferantenNummern();
			_BeruecksichtigeDieLieferantenKurzbezeichnung();
			_BeruecksichtigeDenNamen();
			_BeruecksichtigeDasLand();
			_BeruecksichtigeDiePostleitzahl();
			_BeruecksichtigeDenOrt();
			_BeruecksichtigeDieStrasse();
			_BeruecksichtigeDieEmail();
			_BeruecksichtigeKeyLief();
		}

		private void _BeruecksichtigeKeyLief()
		{
			// A value of 0 or below means no key was given, so nothing is added.
			if (_StLiefSuche.KeyLief > 0)
			{
				_Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Gleich, "lief_key_lief", _StLiefSuche.KeyLief));
			}
		}

		private void _BeruecksichtigeDieLieferantenNummern()
		{
			// Each bound applies only when it holds a value above 0, so null or 0 leaves that side
			// open. Von 100 with Bis null adds only lief_lief >= 100, while Von 500 with Bis 100
			// matches no supplier.
			if (_StLiefSuche.LieferantenNrVon > 0 && _StLiefSuche.LieferantenNrVon.HasValue)
			{
				_Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.GroesserGleich, "lief_lief", _StLiefSuche.LieferantenNrVon));
			}

			if (_StLiefSuche.LieferantenNrBis > 0 && _StLiefSuche.LieferantenNrBis.HasValue)
			{
				_Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.KleinerGleich, "lief_lief", _StLiefSuche.LieferantenNrBis));
			}
		}

		private void _BeruecksichtigeDieLieferantenKurzbezeichnung()
		{
			// Null or empty input skips the field, as in the other text checks.
			if (!String.IsNullOrEmpty(_StLiefSuche.LiefKurz))
			{
				_FuegeLikeFilterHinzuFuer("lief_kurz", _StLiefSuche.LiefKurz);
			}
		}

		private void _BeruecksichtigeDenNamen()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Name))
			{
				_FuegeLikeFilterHinzuFuer("adre_name1", _StLiefSuche.Name);
			}
		}

		private void _BeruecksichtigeDasLand()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Land))
			{
				// Land is the only text input compared with Gleich rather than Like, so it must
				// match exactly.
				_Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Gleich, "adre_land", _StLiefSuche.Land));
			}
		}

		private void _BeruecksichtigeDiePostleitzahl()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Plz))
			{
				_FuegeLikeFilterHinzuFuer("adre_plz", _StLiefSuche.Plz);
			}
		}

		private void _BeruecksichtigeDenOrt()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Stadt))
			{
				_FuegeLikeFilterHinzuFuer("adre_ort", _StLiefSuche.Stadt);
			}
		}

		private void _BeruecksichtigeDieStrasse()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Strasse))
			{
				_FuegeLikeFilterHinzuFuer("adre_strasse", _StLiefSuche.Strasse);
			}
		}

		private void _BeruecksichtigeDieEmail()
		{
			if (!String.IsNullOrEmpty(_StLiefSuche.Email))
			{
				_FuegeLikeFilterHinzuFuer("adre_email", _StLiefSuche.Email);
			}
		}

		/// <summary>
		/// Used for every text input except Land. The input passes through ErsetzeSuchplatzhalter
		/// before it becomes the Like value.
		/// </summary>
		private void _FuegeLikeFilterHinzuFuer(string feld, string eingabe)
		{
			var wert = eingabe.ErsetzeSuchplatzhalter();
			_Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.Like, feld, wert));
		}
	}
}
