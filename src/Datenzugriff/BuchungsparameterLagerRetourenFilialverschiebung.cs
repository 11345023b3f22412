/*
 * Carries every input of a LagerRetourenFilialverschiebung booking: keys, dates, price and
 * shipping amounts, text fields, the IstRetoure and IstReklamation flags and a list of positions.
 * Equality is by value over all 34 properties, with Positionen compared through the IstGleich
 * extension. GetHashCode folds the same 34 properties with the 397 multiply-and-XOR scheme. It
 * combines the positions so that their order does not change the hash. ToString prints only a few
 * identifying fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterLagerRetourenFilialverschiebung : IBuchungsparameterLagerRetourenFilialverschiebung, IEquatable<BuchungsparameterLagerRetourenFilialverschiebung>
    {
        #region IBuchungsparameterLagerRetourenFilialverschiebung Members

        /// <summary>
        /// Every property here takes part in both Equals and GetHashCode. A new property left out
        /// of either one is ignored by that method.
        /// </summary>
        public int Mandant { get; set; }
        public short Editor { get; set; }
        public int VonKeyFili { get; set; }
        public int AnKeyFili { get; set; }
        public int KeyLief { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public DateTime? Buchungsdatum { get; set; }
        public int? KeyPers { get; set; }
        public bool KundeHatErsatz { get; set; }
        public string Bemerkung { get; set; }
        public int KuerzelWo { get; set; }
        public int KuerzelGrund { get; set; }
        public int KuerzelWunsch { get; set; }
        public decimal EkNetto { get; set; }
        public decimal EkBrutto { get; set; }
        public decimal EkKosten { get; set; }
        public decimal VkIstBrutto { get; set; }
        public bool Vertrauenslimit { get; set; }
        public bool BestandReduzieren { get; set; }
        /// <summary>
        /// Nullable, so in Equals a missing value is not the same as 0.
        /// </summary>
        public int? KeyFiliBestand { get; set; }
        public string Versandart { get; set; }
        public decimal Versandkosten { get; set; }
        public string LieferscheinNr { get; set; }
        public string RechnungsNr { get; set; }
        public string Ersatztext { get; set; }
        public decimal Sonstiges1 { get; set; }
        public decimal Sonstiges2 { get; set; }
        public DateTime? WeDatum { get; set; }
        public DateTime? Anlagedatum { get; set; }
        public DateTime? Erledigungsdatum { get; set; }
        /// <summary>
        /// Compared with IstGleich in Equals, but hashed as an unordered set of distinct items in
        /// GetHashCode.
        /// </summary>
        public IList<BuchungsparameterLagerRetourenFilialverschiebungPosition> Positionen { get; set; }
        public bool IstRetoure { get; set; }
        public bool IstReklamation { get; set; }

        #endregion

        public override string ToString()
        {
            // Prints eight fields, from VonKeyFili to BestandReduzieren; amounts, texts and
            // positions are omitted.
            return string.Format("VonKeyFili {0}, AnKeyFili {1}, KeyAgru {2}, KeyAaus {3}, Buchungsdatum {4}, KeyPers {5}, Vertrauenslimit {6}, BestandReduzieren {7}", VonKeyFili, AnKeyFili, KeyAgru, KeyAaus, Buchungsdatum, KeyPers, Vertrauenslimit, BestandReduzieren);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires the exact same runtime type before handing over to the typed Equals, so
            // derived instances never equal this type.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((BuchungsparameterLagerRetourenFilialverschiebung)obj);
        }

        public override int GetHashCode()
        {
            // Starts from Mandant; for each further member it multiplies by 397 and XORs in that
            // member's hash, in the order the properties are declared.
            int hashCode = Mandant;
            hashCode = (hashCode*397) ^ Editor.GetHashCode();
            hashCode = (hashCode*397) ^ VonKeyFili;
            hashCode = (hashCode*397) ^ AnKeyFili;
            hashCode = (hashCode*397) ^ KeyLief;
            hashCode = (hashCode*397) ^ KeyAgru;
            hashCode = (hashCode*397) ^ KeyAaus.GetHashCode();
            // A null nullable value hashes to 0, as does a null string on the lines below.
            hashCode = (hashCode*397) ^ Buchungsdatum.GetHashCode();
            hashCode = (hashCode*397) ^ KeyPers.GetHashCode();
            hashCode = (hashCode*397) ^ KundeHatErsatz.GetHashCode();
            hashCode = (hashCode*397) ^ (Bemerkung != null ? Bemerkung.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ KuerzelWo;
            hashCode = (hashCode*397) ^ KuerzelGrund;
            hashCode = (hashCode*397) ^ KuerzelWunsch;
            hashCode = (hashCode*397) ^ EkNetto.GetHashCode();
            hashCode = (hashCode*397) ^ EkBrutto.GetHashCode();
            hashCode = (hashCode*397) ^ EkKosten.GetHashCode();
            hashCode = (hashCode*397) ^ VkIstBrutto.GetHashCode();
            hashCode = (hashCode*397) ^ Vertrauenslimit.GetHashCode();
            hashCode = (hashCode*397) ^ BestandReduzieren.GetHashCode();
            hashCode = (hashCode*397) ^ KeyFiliBestand.GetHashCode();
            hashCode = (hashCode*397) ^ (Versandart != null ? Versandart.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ Versandkosten.GetHashCode();
            hashCode = (hashCode*397) ^ (LieferscheinNr != null ? LieferscheinNr.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (RechnungsNr != null ? RechnungsNr.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ (Ersatztext != null ? Ersatztext.GetHashCode() : 0);
            hashCode = (hashCode*397) ^ Sonstiges1.GetHashCode();
            hashCode = (hashCode*397) ^ Sonstiges2.GetHashCode();
            hashCode = (hashCode*397) ^ WeDatum.GetHashCode();
            hashCode = (hashCode*397) ^ Anlagedatum.GetHashCode();
            hashCode = (hashCode*397) ^ Erledigungsdatum.GetHashCode();
            // Positions are combined by XOR, which ignores order, after Distinct. Without Distinct
            // a repeated position would cancel itself out: hashes 5, 5 and 3 XOR to 3, while the
            // distinct 5 and 3 give 6. Null items add 0, and a null list gives 0.
            hashCode = (hashCode*397) ^ (Positionen != null ? Positionen.Distinct().Aggregate(0, (h, p) => h ^ (p != null ? p.GetHashCode() : 0)) : 0);
            hashCode = (hashCode*397) ^ IstRetoure.GetHashCode();
            hashCode = (hashCode*397) ^ IstReklamation.GetHashCode();
            return hashCode;
        }

        #region Implementation of IEquatable<BuchungsparameterLagerRetourenFilialverschiebung>

        /// <summary>
        /// Compares the members in declaration order and stops at the first difference. Strings use
        /// string.Equals, so two null strings are equal, and two null nullable dates are also
        /// equal.
        /// </summary>
        public bool Equals(BuchungsparameterLagerRetourenFilialverschiebung other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Positionen goes through the IstGleich extension from GlobaleDefinitionen.Extensions,
            // whose rules decide whether order and duplicates matter for equality.
            return Mandant == other.Mandant && Editor == other.Editor && VonKeyFili == other.VonKeyFili && AnKeyFili == other.AnKeyFili && KeyLief == other.KeyLief && KeyAgru == other.KeyAgru && KeyAaus == other.KeyAaus && Buchungsdatum.Equals(other.Buchungsdatum) && KeyPers == other.KeyPers && KundeHatErsatz.Equals(other.KundeHatErsatz) && string.Equals(Bemerkung, other.Bemerkung) && KuerzelWo == other.KuerzelWo && KuerzelGrund == other.KuerzelGrund && KuerzelWunsch == other.KuerzelWunsch && EkNetto == other.EkNetto && EkBrutto == other.EkBrutto && EkKosten == other.EkKosten && VkIstBrutto == other.VkIstBrutto && Vertrauenslimit.Equals(other.Vertrauenslimit) && BestandReduzieren.Equals(other.BestandReduzieren) && KeyFiliBestand == other.KeyFiliBestand && string.Equals(Versandart, other.Versandart) && Versandkosten == other.Versandkosten && string.Equals(LieferscheinNr, other.LieferscheinNr) && string.Equals(RechnungsNr, other.RechnungsNr) && string.Equals(Ersatztext, other.Ersatztext) && Sonstiges1 == other.Sonstiges1 && Sonstiges2 == other.Sonstiges2 && WeDatum.Equals(other.WeDatum) && Anlagedatum.Equals(other.Anlagedatum) && Erledigungsdatum.Equals(other.Erledigungsdatum) && Positionen.IstGleich(other.Positionen) && IstRetoure == other.IstRetoure && IstReklamation == other.IstReklamation;
        }
        #endregion
    }

}
