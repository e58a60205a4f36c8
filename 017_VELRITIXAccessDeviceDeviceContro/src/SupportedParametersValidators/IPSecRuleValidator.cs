/*
 * Forces an IPSec rule list to a fixed length and, when capability 2107485 is absent, rejects
 * rules that set any of the listed phase 1 or phase 2 algorithm options. The list is changed in
 * place: short lists are padded with new IPSecRule objects and long ones are cut from the end.
 * Values that are not an IList pass unchecked.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <inheritdoc />
    internal class IPSecRuleValidator : SupportedParametersBaseValidator
    {

        /// <summary>
        /// Rule count used when capability 2107485 is absent; MAX_RULE_NUMBER is used when it is
        /// present.
        /// </summary>
        public const int MAX_RULE_NUMBER_BEFORE_PN5N_WUJ40 = 3;
        public const int MAX_RULE_NUMBER = 10;

        /// <inheritdoc />
        public override bool IsValid(object value)
        {
            if (!(value is IList)) return true;

            var list = value as IList;
            bool result = true;

            bool containsPN5N_WUJ40 = Capability.ContainsKey(2107485);
            // The local shadows the constant; with the capability absent the limit is 3, so a
            // 5-rule list loses its last 2 rules and a 1-rule list gains 2 blank ones.
            int MAX_RULE_NUMBER = containsPN5N_WUJ40 ? IPSecRuleValidator.MAX_RULE_NUMBER : IPSecRuleValidator.MAX_RULE_NUMBER_BEFORE_PN5N_WUJ40;

            if (list.Count < MAX_RULE_NUMBER)
            {
                for (int i = list.Count; i < MAX_RULE_NUMBER; i++)
                {
                    // This changes the caller's list, not a copy.
                    list.Add(new IPSecRule());
                }
            }
            else
            {
                while (list.Count > MAX_RULE_NUMBER)
                {
                    list.RemoveAt(list.Count - 1);
                }
            }

            // Each element is cast to IPSecRule, so an element of another type throws
            // InvalidCastException.
            foreach (IPSecRule ipsecRule in list)
            {
                // With the capability present no per-rule check runs and the result stays true.
                if (!containsPN5N_WUJ40)
                {
                    // Any of these fields holding a value, even false, makes the whole result
                    // false; the loop keeps going over later rules but the result cannot return to
                    // true.
                    result &= !ipsecRule.IkePhase1.AES_CBC_192.HasValue && !ipsecRule.IkePhase1.AES_CBC_256.HasValue;
                    result &= !ipsecRule.IkePhase1.SHA256.HasValue && !ipsecRule.IkePhase1.SHA384.HasValue && !ipsecRule.IkePhase1.SHA512.HasValue && !ipsecRule.IkePhase1.AES_XCBC.HasValue;

                    result &= !ipsecRule.IkePhase2.AES_CBC_192.HasValue &&
                              !ipsecRule.IkePhase2.AES_CBC_256.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_128.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_192.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_256.HasValue &&
                              !ipsecRule.IkePhase2.AES_CTR.HasValue;

                    result &= !ipsecRule.IkePhase2.SHA256.HasValue &&
                              !ipsecRule.IkePhase2.SHA384.HasValue &&
                              !ipsecRule.IkePhase2.SHA512.HasValue &&
                              !ipsecRule.IkePhase2.AES_XCBC.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_128.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_192.HasValue &&
                              !ipsecRule.IkePhase2.AES_GCM_256.HasValue &&
                              !ipsecRule.IkePhase2.AES_GMAC_128.HasValue &&
                              !ipsecRule.IkePhase2.AES_GMAC_192.HasValue &&
                              !ipsecRule.IkePhase2.AES_GMAC_256.HasValue;
                }
            }

            return result;
        }
    }
}
