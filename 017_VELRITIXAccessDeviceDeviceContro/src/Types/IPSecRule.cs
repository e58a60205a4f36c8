/*
 * Holds one IPSec rule: address and mode settings plus nested phase-1, phase-2, authentication and
 * manual-key objects. Equals compares rules loosely, treating null as a wildcard. It uses IPMode
 * to decide whether the IPv4 or the IPv6 fields are compared. It matches IPv6 text through
 * CompareIPv6Logic, which also accepts compressed forms. FillXmlElement writes the non-null
 * scalars and then each nested object as its own child element, and ParceXmlElement reads those
 * children back into new nested objects after the base parse. Clone copies the list and every
 * nested object.
 */
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class IPSecRule : BaseDeviceControllerType
    {
        public const int KEY_MANAGEMENT_INDEX_IKE_V_1 = 0;
        public const int KEY_MANAGEMENT_INDEX_IKE_V_2 = 1;
        public const int KEY_MANAGEMENT_INDEX_MANUAL = 2;

        public const int CAPSULATION_MODE_TRANSPORT = 0;
        public const int CAPSULATION_MODE_TUNNEL = 1;

        private static readonly ILogger<IPSecRule> Log = Logger.Create<IPSecRule>();

        public IPSecRule() { 
            // ListKeyManagement starts empty; the nested objects start null and are created only
            // by ParceXmlElement or by the caller.
            ListKeyManagement = new List<string>();
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name{get;set;}

        /// <summary>
        /// EnableMode 
        /// </summary>
        public string EnableMode { get; set; }

        /// <summary>
        /// IPMode
        /// </summary>
        public string IPMode { get; set; }

        /// <summary>
        /// IPv4Address
        /// </summary>
        public string IPv4Address { get; set; }

        /// <summary>
        /// SubnetMask
        /// </summary>
        public string SubnetMask { get; set; }

        /// <summary>
        /// IPv6Address
        /// </summary>
        public string IPv6Address { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        public int? Prefix { get; set; }

        /// <summary>
        /// IkePhase1
        /// </summary>
        public IPSecIKE1 IkePhase1 { get; set; }

        /// <summary>
        /// IkePhase2
        /// </summary>
        public IPSecIKE2 IkePhase2 { get; set; }

        /// <summary>
        /// RemotePeerAddress
        /// </summary>
        public string RemotePeerAddress { get; set; }

        /// <summary>
        /// KeyManagementType 
        /// </summary>
        public string KeyManagementType { get; set; }

        /// <summary>
        /// ListKeyManagement
        /// </summary>
        public List<string> ListKeyManagement { get; set; }

        /// <summary>
        /// CapsulationMode 
        /// </summary>
        public string CapsulationMode { get; set; }

        /// <summary>
        /// LocalAuthentication
        /// </summary>
        public IPSecAuthentication LocalAuthentication { get; set; }

        /// <summary>
        /// RemoteAuthentication 
        /// </summary>
        public IPSecAuthentication RemoteAuthentication { get; set; }

        /// <summary>
        /// ManualKey
        /// </summary>
        public IPSecManualKey ManualKey { get; set; }

        public override bool Equals(object obj)
        {
            // Result stays false for null or a non-IPSecRule argument; Name and ListKeyManagement
            // are never compared.
            bool result = false;
            if (obj is IPSecRule)
            {
                var tpsobj = (IPSecRule)obj;
                // Nested objects match when either is null, both are the same instance, or their
                // own Equals agrees, so IPSecIKE1's wildcard rules apply inside the phase-1 check.
                result = (tpsobj.IkePhase1 == null) || (IkePhase1 == null) || (tpsobj.IkePhase1 == IkePhase1) ||
                    (tpsobj.IkePhase1 != null && IkePhase1 != null && tpsobj.IkePhase1.Equals(IkePhase1));
                result &= (tpsobj.IkePhase2 == null) || (IkePhase2 == null) || (tpsobj.IkePhase2 == IkePhase2) ||
                    (tpsobj.IkePhase2 != null && IkePhase2 != null && tpsobj.IkePhase2.Equals(IkePhase2));
                result &= (tpsobj.EnableMode == null) || (EnableMode == null) ||
                    (tpsobj.EnableMode == EnableMode);
               
                result &= (tpsobj.IPMode == null) || (IPMode == null) ||
                    (tpsobj.IPMode == IPMode);
                // && binds tighter than ||, so the IPv4 fields are compared when both modes are
                // null or either side is exactly "IPV4". For example, "IPV4" against null compares
                // IPv4Address and SubnetMask but skips the IPv6 block.
                if ((tpsobj.IPMode == null) && (IPMode == null) || (tpsobj.IPMode == "IPV4") || (IPMode == "IPV4")) {
                    result &= (tpsobj.IPv4Address == null) || (IPv4Address == null) ||
                        (tpsobj.IPv4Address == IPv4Address);
                    result &= (tpsobj.SubnetMask == null) || (SubnetMask == null) ||
                        (tpsobj.SubnetMask == SubnetMask);
                }
                if ((tpsobj.IPMode == null) && (IPMode == null) || (tpsobj.IPMode == "IPV6") || (IPMode == "IPV6")) {
                    // IPv6 addresses go through CompareIPv6Logic with the other rule's address
                    // first, so a compressed and a full spelling of one address can match.
                    result &= (tpsobj.IPv6Address == null) || (IPv6Address == null) ||
                        (CompareIPv6Logic(tpsobj.IPv6Address, IPv6Address));
                    // Prefix is compared only when both sides have a value.
                    result &= (tpsobj.Prefix.HasValue && (Prefix.HasValue)) ?
                        (tpsobj.Prefix.Value == Prefix.Value) : true;
                }

                result &= (tpsobj.KeyManagementType == null) || (KeyManagementType == null) ||
                    (tpsobj.KeyManagementType.Equals(KeyManagementType));
                result &= (tpsobj.CapsulationMode == null) || (CapsulationMode == null) ||
                    (tpsobj.CapsulationMode.Equals(CapsulationMode));
                // This rule's IPMode, not the other's, decides whether the peer addresses are
                // compared as IPv6.
                result &= (tpsobj.RemotePeerAddress == null) || (RemotePeerAddress == null) ||
                    (ComparePeerRemoteAddress(IPMode, tpsobj.RemotePeerAddress, RemotePeerAddress));
                result &= (tpsobj.LocalAuthentication == null) || (LocalAuthentication == null) ||
                    (tpsobj.LocalAuthentication == LocalAuthentication) || (tpsobj.LocalAuthentication != null &&
                        LocalAuthentication != null && tpsobj.LocalAuthentication.Equals(LocalAuthentication));
                result &= (tpsobj.RemoteAuthentication == null) || (RemoteAuthentication == null) ||
                    (tpsobj.RemoteAuthentication == RemoteAuthentication) || (tpsobj.RemoteAuthentication != null &&
                        RemoteAuthentication != null && tpsobj.RemoteAuthentication.Equals(RemoteAuthentication));
                result &= (tpsobj.ManualKey == null) || (ManualKey == null) ||
                    (tpsobj.ManualKey == ManualKey) || (tpsobj.ManualKey != null &&
                        ManualKey != null && tpsobj.ManualKey.Equals(ManualKey));
            }
            return result;
        }

        /// <summary>
        /// Only exactly "IPV6" selects the IPv6 comparison; any other mode, null included, uses
        /// ordinal string equality, which throws if pv is null, so callers check both first as
        /// Equals does.
        /// </summary>
        public bool ComparePeerRemoteAddress(string Ipmode,string pv,string dv) {
            if (Ipmode == "IPV6") {
                return CompareIPv6Logic(pv, dv);
            }
            return pv.Equals(dv);
        }

        /// <summary>
        /// Identical strings match at once. Otherwise pv is rewritten group by group, and then one
        /// of two paths decides. If dv has all eight groups, both are parsed with IPAddress. If
        /// not, the groups are walked side by side so that a :: run in dv lines up with pv's empty
        /// groups.
        /// </summary>
        public bool CompareIPv6Logic(string pv_ipv6,string dv_ipv6) {
            if (pv_ipv6.Equals(dv_ipv6))
                return true;
            string pv_orig = pv_ipv6;

            string[] pv_ipSplit = pv_ipv6.Split(':');
            string pv_tmp = string.Empty;
            bool pv_pre_zero = false;
            int pv_omit_count = 0;
            for (int i = 0; i < pv_ipSplit.Length; i++)
            {
                // TrimStart('0') empties both all-zero groups and the empty groups that ::
                // produces, so both count as zero groups.
                if (pv_ipSplit[i].TrimStart('0') == "")
                {
                    // A zero group normally becomes an empty group. Only the first zero group of a
                    // new run, once more than two zero groups have been seen, is written as "0".
                    // For example, "2001:0db8:0:0:1:0:0:1" becomes "2001:db8:::1:::1", still eight
                    // groups.
                    if (pv_omit_count > 2 && !pv_pre_zero)
                    {
                        if (i < pv_ipSplit.Length - 1)
                        {
                            pv_tmp += "0:";
                        }
                        else
                        {
                            pv_tmp += "0";
                        }
                    }
                    else
                    {
                        pv_tmp += ":";
                    }
                    pv_omit_count++;
                    pv_pre_zero = true;
                }
                else
                {
                    // Leading zeros are dropped from non-zero groups, so "0db8" becomes "db8".
                    pv_tmp += pv_ipSplit[i].TrimStart('0');
                    pv_pre_zero = false;
                    if (i < pv_ipSplit.Length - 1)
                    {
                        pv_tmp += ":";
                    }
                }
            }
            // Only pv is lower-cased; dv groups are compared as given, so an upper-case dv group
            // fails the literal match in the walk below.
            pv_ipv6 = pv_tmp.ToLower();

            char[] _splitIPv6Char = { ':' };
            string[] ipaddrSplit = dv_ipv6.Split(_splitIPv6Char);
            string[] addrSplit = pv_ipv6.Split(_splitIPv6Char);
            // With eight groups in dv, IPAddress.TryParse on dv and on the untouched pv decides,
            // and either parse failing gives false. For example, dv "2001:db8:0:0:0:0:0:1" against
            // pv "2001:0DB8::1" parses to the same address and matches.
            if (ipaddrSplit.Length == 8)
            {
                return IPAddress.TryParse(dv_ipv6, out IPAddress dvAddr) && IPAddress.TryParse(pv_orig, out IPAddress pvAddr) && dvAddr.Equals(pvAddr);
            }
            else
            {
                // isOmit turns true once pv's first empty run has been matched; after that every
                // pv group, empty or not, must equal the dv group exactly.
                bool isOmit = false;
                // The loop ends as soon as either array runs out, and the method then returns true
                // without looking at groups left on the other side.
                for (int ipaddrStart = 0, addrStart = 0; addrStart < addrSplit.Length && ipaddrStart < ipaddrSplit.Length; addrStart++)
                {
                    if (addrSplit[addrStart] != "" || isOmit)
                    {
                        if (addrSplit[addrStart] != ipaddrSplit[ipaddrStart])
                        {
                            return false;
                        }
                        ipaddrStart++;
                        continue;
                    }
                    // At pv's first empty group, the run of empty or "0" groups in dv and the run
                    // of empty groups in pv are counted.
                    int ipaddrOmit = 0;
                    int addrOmit = 0;
                    // Both loops stop at the end of their group arrays.
                    while (ipaddrStart < ipaddrSplit.Length && (ipaddrSplit[ipaddrStart] == "" || ipaddrSplit[ipaddrStart] == "0"))
                    {
                        ipaddrOmit++;
                        ipaddrStart++;
                    }
                    while (addrStart < addrSplit.Length && addrSplit[addrStart] == "")
                    {
                        addrOmit++;
                        addrStart++;
                    }
                    // Stepping back one lets the for loop's increment land on the first pv group
                    // after the run.
                    addrStart--;
                    // pv's run must be at least as long as dv's, and a shorter dv run is accepted
                    // only if it has at most two groups. For example, pv "2001:db8:0:0:0:0:0:1"
                    // gives 2001, db8, five empty groups and 1, while dv "2001:db8::1" gives 2001,
                    // db8, "", 1. So ipaddrOmit is 1 and addrOmit is 5, isOmit is set, and the
                    // last groups "1" match, giving true.
                    if (addrOmit < ipaddrOmit)
                    {
                        return false;
                    }
                    if (ipaddrOmit < addrOmit)
                    {
                        if (ipaddrOmit > 2)
                        {
                            return false;
                        }
                        isOmit = true;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only scalar properties are registered; the overridden FillXmlElement below names each
        /// property itself in this same order rather than reading the list.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Name");
            savePropertiesNames.Add("EnableMode");
            savePropertiesNames.Add("IPMode");
            savePropertiesNames.Add("IPv4Address");
            savePropertiesNames.Add("SubnetMask");
            savePropertiesNames.Add("IPv6Address");
            savePropertiesNames.Add("Prefix");
            savePropertiesNames.Add("RemotePeerAddress");
            savePropertiesNames.Add("KeyManagementType");
            savePropertiesNames.Add("CapsulationMode");
        }

        public override void FillXmlElement(XElement xmlElement)
        {
            if (xmlElement == null)
                return;

            // Each null scalar is skipped; Prefix is written as the text of its number.
            if (Name != null)
            {
                AddElement(xmlElement, "Name", Name);
            }
            if (EnableMode != null)
            {
                AddElement(xmlElement, "EnableMode", EnableMode);
            }
            if (IPMode != null)
            {
                AddElement(xmlElement, "IPMode", IPMode);
            }
            if (IPv4Address != null)
            {
                AddElement(xmlElement, "IPv4Address", IPv4Address);
            }
            if (SubnetMask != null)
            {
                AddElement(xmlElement, "SubnetMask", SubnetMask);
            }
            if (IPv6Address != null)
            {
                AddElement(xmlElement, "IPv6Address", IPv6Address);
            }
            if (Prefix != null)
            {
                AddElement(xmlElement, "Prefix", Prefix.ToString());
            }
            if (RemotePeerAddress != null)
            {
                AddElement(xmlElement, "RemotePeerAddress", RemotePeerAddress);
            }
            if (KeyManagementType != null)
            {
                AddElement(xmlElement, "KeyManagementType", KeyManagementType);
            }
            if (CapsulationMode != null)
            {
                AddElement(xmlElement, "CapsulationMode", CapsulationMode);
            }
            // Each nested object fills a new child element named after its property, and these
            // children come after all scalar elements; a null nested object adds nothing.
            if (IkePhase1 != null)
            {
                XElement ikePhase1Element = new XElement("IkePhase1");
                IkePhase1.FillXmlElement(ikePhase1Element);
                xmlElement.Add(ikePhase1Element);
            }
            if (IkePhase2 != null)
            {
                XElement ikePhase2Element = new XElement("IkePhase2");
                IkePhase2.FillXmlElement(ikePhase2Element);
                xmlElement.Add(ikePhase2Element);
            }
            if (LocalAuthentication != null)
            {
                XElement localAuthenticationElement = new XElement("LocalAuthentication");
                LocalAuthentication.FillXmlElement(localAuthenticationElement);
                xmlElement.Add(localAuthenticationElement);
            }
            if (RemoteAuthentication != null)
            {
                XElement remoteAuthenticationElement = new XElement("RemoteAuthentication");
                RemoteAuthentication.FillXmlElement(remoteAuthenticationElement);
                xmlElement.Add(remoteAuthenticationElement);
            }
            if (ManualKey != null)
            {
                XElement manualKeyElement = new XElement("ManualKey");
                ManualKey.FillXmlElement(manualKeyElement);
                xmlElement.Add(manualKeyElement);
            }           
        }

        public override void ParceXmlElement(XmlElement xmlElement) {
            // The base parse runs first; then only children named after the five nested properties
            // are handled here, each into a fresh object.
            base.ParceXmlElement(xmlElement);
            // The foreach casts every child node to XmlElement, so the children are expected to be
            // elements; a later child with the same name replaces the earlier object.
            foreach (XmlElement item in xmlElement.ChildNodes)
            {
                if (item.Name == "IkePhase1")
                {
                    IkePhase1 = new IPSecIKE1();
                    // The four flags are set to null before parsing, so any that the XML does not
                    // set stay without a value, which Equals treats as matching anything.
                    IkePhase1._3DES = null;
                    IkePhase1.AES = null;
                    IkePhase1.MD5 = null;
                    IkePhase1.SHA1 = null;
                    IkePhase1.ParceXmlElement(item);
                }
                else if (item.Name == "IkePhase2")
                {
                    IkePhase2 = new IPSecIKE2();
                    IkePhase2._3DES = null;
                    IkePhase2.AES = null;
                    IkePhase2.MD5 = null;
                    IkePhase2.SHA1 = null;
                    IkePhase2.ParceXmlElement(item);
                }
                else if (item.Name == "LocalAuthentication")
                {
                    LocalAuthentication = new IPSecAuthentication();
                    LocalAuthentication.ParceXmlElement(item);
                }
                else if (item.Name == "RemoteAuthentication")
                {
                    RemoteAuthentication = new IPSecAuthentication();
                    RemoteAuthentication.ParceXmlElement(item);
                }
                else if (item.Name == "ManualKey")
                {
                    ManualKey = new IPSecManualKey();
                    ManualKey.ParceXmlElement(item);
                }
            }
        }

        public override object Clone()
        {
            // The list and each non-null nested object are replaced with copies, so changing the
            // clone's nested settings leaves this rule unchanged.
            IPSecRule clone = (IPSecRule)base.Clone();
            if (ListKeyManagement != null)
            {
                clone.ListKeyManagement = new List<string>(ListKeyManagement);
            }

            if (IkePhase1 != null)
            {
                clone.IkePhase1 = (IPSecIKE1)this.IkePhase1.Clone();
            }

            if (IkePhase2 != null)
            {
                clone.IkePhase2 = (IPSecIKE2)this.IkePhase2.Clone();
            }

            if (LocalAuthentication != null)
            {
                clone.LocalAuthentication = (IPSecAuthentication)this.LocalAuthentication.Clone();
            }

            if (RemoteAuthentication != null)
            {
                clone.RemoteAuthentication = (IPSecAuthentication)this.RemoteAuthentication.Clone();
            }

            if (ManualKey != null)
            {
                clone.ManualKey = (IPSecManualKey)this.ManualKey.Clone();
            }
            return clone;
        }
    }
}
