/*
 * Holds sixty settable properties and gives them value equality. The typed Equals compares every
 * property, GetHashCode folds every property into one int in the same order, and Equals(object),
 * == and != all lead to the typed Equals. Nullable value properties compare through lifted
 * operators, strings compare ordinally and decimals compare numerically. Because every property is
 * settable and every one feeds the hash, the hash of an instance changes whenever any of them is
 * set.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterKassenBonPositionen : IBuchungsparameterKassenBonPositionen, IEquatable<BuchungsparameterKassenBonPositionen>
    {
        /// <summary>
        /// The first five properties are non-nullable and are the first hash inputs; kabp_key_fili
        /// seeds the hash directly.
        /// </summary>
        public int              kabp_key_fili          { get; set; }
        public byte             kabp_kasse             { get; set; }
        public int              kabp_key_kast          { get; set; }
        public int              kabp_bonnr             { get; set; }
        public int              kabp_bonpos            { get; set; }
        /// <summary>
        /// Two freshly created instances are equal, since value properties start at their defaults
        /// and strings start as null on both sides.
        /// </summary>
        public int              kabp_key_pers          { get; set; }
        /// <summary>
        /// String properties such as this one compare with string.Equals, which is ordinal and
        /// case-sensitive. Null equals only null, so null and an empty string differ, and a null
        /// string adds 0 to the hash.
        /// </summary>
        public string           kabp_bezeichnung       { get; set; }
        /// <summary>
        /// For byte? and the other nullable value properties, == is lifted: two nulls are equal and
        /// null never equals a value. Null and 0 still both add 0 to the hash, which is allowed
        /// because equal hashes need not mean equal objects.
        /// </summary>
        public byte?            kabp_posart            { get; set; }
        public string           kabp_warengrp          { get; set; }
        public string           kabp_anr               { get; set; }
        public int?             kabp_key_agru          { get; set; }
        public byte?            kabp_key_aaus          { get; set; }
        public byte?            kabp_pos_ref           { get; set; }
        public string           kabp_groesse           { get; set; }
        /// <summary>
        /// kabp_menge is nullable while kabp_gesamt below is not, so an unset kabp_menge stays null
        /// but an unset kabp_gesamt reads 0.
        /// </summary>
        public int?             kabp_menge             { get; set; }
        /// <summary>
        /// Decimal properties compare by numeric value, so 2.5 equals 2.50, and decimal.GetHashCode
        /// gives both the same hash, which keeps Equals and GetHashCode consistent.
        /// </summary>
        public decimal?         kabp_vk_soll           { get; set; }
        public decimal?         kabp_vk_akt            { get; set; }
        public string           kabp_rabatt            { get; set; }
        public decimal?         kabp_mwst              { get; set; }
        public decimal          kabp_gesamt            { get; set; }
        public string           kabp_redgru            { get; set; }
        public string           kabp_reklgru           { get; set; }
        /// <summary>
        /// kabp_set has three states; null and false both add 0 to the hash, since false hashes as
        /// 0 and a Nullable without a value hashes as 0.
        /// </summary>
        public bool?            kabp_set               { get; set; }
        public string           kabp_eingabe           { get; set; }
        public byte             kabp_status            { get; set; }
        public short?           kabp_fehler            { get; set; }
        public decimal          kabp_rabatt_betrag     { get; set; }
        public decimal          kabp_mwst_betrag       { get; set; }
        /// <summary>
        /// DateTime? values compare by ticks only, so two dates with the same ticks but a different
        /// DateTimeKind are equal.
        /// </summary>
        public DateTime?        kabp_datumbis          { get; set; }
        public string           kabp_memo1             { get; set; }
        public string           kabp_memo2             { get; set; }
        public DateTime?        kabp_editdat           { get; set; }
        public decimal          kabp_vkakt_hauswaer    { get; set; }
        public decimal          kabp_vksoll_hauswaer   { get; set; }
        /// <summary>
        /// referenz and the awal_ properties below lack the kabp_ prefix but take part in equality
        /// and hashing like every other property.
        /// </summary>
        public string           referenz               { get; set; }
        /// <summary>
        /// The five awal_ properties use the same types as kabp_key_fili through kabp_bonpos, each
        /// made nullable.
        /// </summary>
        public int?             awal_key_fili          { get; set; }
        public byte?            awal_kasse             { get; set; }
        public int?             awal_key_kast          { get; set; }
        public int?             awal_bonnr             { get; set; }
        public int?             awal_bonpos            { get; set; }
        public decimal?         nKabpAgruPrwert        { get; set; }
        public string           cKabpAgruPrae          { get; set; }
        /// <summary>
        /// lPraemienberechnet is a plain bool, so it is never null and adds 1 or 0 to the hash.
        /// </summary>
        public bool             lPraemienberechnet     { get; set; }
        /// <summary>
        /// Six nullable decimals follow; each is compared by lifted == and adds 0 to the hash when
        /// null.
        /// </summary>
        public decimal?         kabp_vk_ist            { get; set; }
        public decimal?         kabp_vkist_hauswaer    { get; set; }
        public decimal?         kabp_rundung           { get; set; }
        public decimal?         kabp_rundung_mwst      { get; set; }
        public decimal?         kabp_vkist_gesamt      { get; set; }
        public decimal?         kabp_mwst_gesamt       { get; set; }
        /// <summary>
        /// kabp_vk_vksoll, kabp_direktbuchung and kabp_zugabe are non-nullable, unlike the decimals
        /// just above.
        /// </summary>
        public decimal          kabp_vk_vksoll         { get; set; }
        public bool             kabp_direktbuchung     { get; set; }
        public byte             kabp_zugabe            { get; set; }
        public int?             kabp_tbst_was          { get; set; }
        public int?             kabp_tbst_wo           { get; set; }
        public bool?            kabp_hat_ersatz        { get; set; }
        public string           kabp_retourennummer    { get; set; }
        public bool             kabp_lagerretoure      { get; set; }
        public bool             kabp_gwv               { get; set; }
        /// <summary>
        /// kabp_mwst_typ is a short, and the hash step XORs in short.GetHashCode rather than the
        /// raw value.
        /// </summary>
        public short            kabp_mwst_typ          { get; set; }
        public decimal          kabp_basispreis        { get; set; }

        public bool Equals(BuchungsparameterKassenBonPositionen other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The && chain stops at the first differing property and follows the same order as
            // GetHashCode. Any property folded into GetHashCode must also be compared here, or two
            // instances that this method calls equal could hash differently.
            return kabp_key_fili == other.kabp_key_fili && kabp_kasse == other.kabp_kasse && kabp_key_kast == other.kabp_key_kast && kabp_bonnr == other.kabp_bonnr && kabp_bonpos == other.kabp_bonpos && kabp_key_pers == other.kabp_key_pers && string.Equals(kabp_bezeichnung, other.kabp_bezeichnung) && kabp_posart == other.kabp_posart && string.Equals(kabp_warengrp, other.kabp_warengrp) && string.Equals(kabp_anr, other.kabp_anr) && kabp_key_agru == other.kabp_key_agru && kabp_key_aaus == other.kabp_key_aaus && kabp_pos_ref == other.kabp_pos_ref && string.Equals(kabp_groesse, other.kabp_groesse) && kabp_menge == other.kabp_menge && kabp_vk_soll == other.kabp_vk_soll && kabp_vk_akt == other.kabp_vk_akt && string.Equals(kabp_rabatt, other.kabp_rabatt) && kabp_mwst == other.kabp_mwst && kabp_gesamt == other.kabp_gesamt && string.Equals(kabp_redgru, other.kabp_redgru) && string.Equals(kabp_reklgru, other.kabp_reklgru) && kabp_set == other.kabp_set && string.Equals(kabp_eingabe, other.kabp_eingabe) && kabp_status == other.kabp_status && kabp_fehler == other.kabp_fehler && kabp_rabatt_betrag == other.kabp_rabatt_betrag && kabp_mwst_betrag == other.kabp_mwst_betrag && kabp_datumbis == other.kabp_datumbis && string.Equals(kabp_memo1, other.kabp_memo1) && string.Equals(kabp_memo2, other.kabp_memo2) && kabp_editdat == other.kabp_editdat && kabp_vkakt_hauswaer == other.kabp_vkakt_hauswaer && kabp_vksoll_hauswaer == other.kabp_vksoll_hauswaer && string.Equals(referenz, other.referenz) && awal_key_fili == other.awal_key_fili && awal_kasse == other.awal_kasse && awal_key_kast == other.awal_key_kast && awal_bonnr == other.awal_bonnr && awal_bonpos == other.awal_bonpos && nKabpAgruPrwert == other.nKabpAgruPrwert && string.Equals(cKabpAgruPrae, other.cKabpAgruPrae) && lPraemienberechnet == other.lPraemienberechnet && kabp_vk_ist == other.kabp_vk_ist && kabp_vkist_hauswaer == other.kabp_vkist_hauswaer && kabp_rundung == other.kabp_rundung && kabp_rundung_mwst == other.kabp_rundung_mwst && kabp_vkist_gesamt == other.kabp_vkist_gesamt && kabp_mwst_gesamt == other.kabp_mwst_gesamt && kabp_vk_vksoll == other.kabp_vk_vksoll && kabp_direktbuchung == other.kabp_direktbuchung && kabp_zugabe == other.kabp_zugabe && kabp_tbst_was == other.kabp_tbst_was && kabp_tbst_wo == other.kabp_tbst_wo && kabp_hat_ersatz == other.kabp_hat_ersatz && string.Equals(kabp_retourennummer, other.kabp_retourennummer) && kabp_lagerretoure == other.kabp_lagerretoure && kabp_gwv == other.kabp_gwv && kabp_mwst_typ == other.kabp_mwst_typ && kabp_basispreis == other.kabp_basispreis;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // GetType must match exactly, so an instance of a derived class never equals one of
            // this class, and the cast that follows cannot fail.
            return obj.GetType() == GetType() && Equals((BuchungsparameterKassenBonPositionen) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starting from kabp_key_fili, each later line multiplies the running value by 397
                // and XORs in the next property's hash, and overflow wraps silently in the
                // unchecked block. With kabp_key_fili 3 and kabp_kasse 1, the second line gives 3
                // * 397 = 1191, then 1191 ^ 1 = 1190.
                var hashCode = kabp_key_fili;
                // byte.GetHashCode returns the byte value itself, so a kabp_kasse of 1 XORs in 1.
                hashCode = (hashCode * 397) ^ kabp_kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_key_kast;
                hashCode = (hashCode * 397) ^ kabp_bonnr;
                hashCode = (hashCode * 397) ^ kabp_bonpos;
                hashCode = (hashCode * 397) ^ kabp_key_pers;
                // Null strings contribute 0 instead of throwing, here and in every other string
                // step.
                hashCode = (hashCode * 397) ^ (kabp_bezeichnung != null ? kabp_bezeichnung.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_posart.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_warengrp != null ? kabp_warengrp.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (kabp_anr != null ? kabp_anr.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_key_agru.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_key_aaus.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_pos_ref.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_groesse != null ? kabp_groesse.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_menge.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vk_soll.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vk_akt.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_rabatt != null ? kabp_rabatt.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_mwst.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_gesamt.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_redgru != null ? kabp_redgru.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (kabp_reklgru != null ? kabp_reklgru.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_set.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_eingabe != null ? kabp_eingabe.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_status.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_fehler.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_rabatt_betrag.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_mwst_betrag.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_datumbis.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_memo1 != null ? kabp_memo1.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (kabp_memo2 != null ? kabp_memo2.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_editdat.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vkakt_hauswaer.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vksoll_hauswaer.GetHashCode();
                hashCode = (hashCode * 397) ^ (referenz != null ? referenz.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ awal_key_fili.GetHashCode();
                hashCode = (hashCode * 397) ^ awal_kasse.GetHashCode();
                hashCode = (hashCode * 397) ^ awal_key_kast.GetHashCode();
                hashCode = (hashCode * 397) ^ awal_bonnr.GetHashCode();
                hashCode = (hashCode * 397) ^ awal_bonpos.GetHashCode();
                hashCode = (hashCode * 397) ^ nKabpAgruPrwert.GetHashCode();
                hashCode = (hashCode * 397) ^ (cKabpAgruPrae != null ? cKabpAgruPrae.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ lPraemienberechnet.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vk_ist.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vkist_hauswaer.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_rundung.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_rundung_mwst.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vkist_gesamt.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_mwst_gesamt.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_vk_vksoll.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_direktbuchung.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_zugabe.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_tbst_was.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_tbst_wo.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_hat_ersatz.GetHashCode();
                hashCode = (hashCode * 397) ^ (kabp_retourennummer != null ? kabp_retourennummer.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ kabp_lagerretoure.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_gwv.GetHashCode();
                hashCode = (hashCode * 397) ^ kabp_mwst_typ.GetHashCode();
                // kabp_basispreis is the last of the sixty inputs; every property appears exactly
                // once, in the same order as in Equals.
                hashCode = (hashCode * 397) ^ kabp_basispreis.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(BuchungsparameterKassenBonPositionen left, BuchungsparameterKassenBonPositionen right)
        {
            // object.Equals handles null on either side and the same-reference case before calling
            // the Equals(object) override, and it does not re-enter this operator.
            return Equals(left, right);
        }

        public static bool operator !=(BuchungsparameterKassenBonPositionen left, BuchungsparameterKassenBonPositionen right)
        {
            // This is the exact negation of ==, so for any pair exactly one of the two operators
            // is true.
            return !Equals(left, right);
        }
    }
}
