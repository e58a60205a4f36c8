/*
 * Holds one SNMP trap recipient as strings: a community, IPv4, IPv6 and IPX addresses,
 * address-kind flags and per-event flags. Equals matches two recipients field by field. Empty
 * values act as wildcards, and IPv4 and IPv6 addresses are compared after GetNormalizedIP rewrites
 * both into one fixed form. Init registers the property names for saving, putting TrapCommunity in
 * a separate password-protector list.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Every member is a string, including the Is flags and the event flags. Equals compares them
    /// as text and does not parse them as booleans.
    /// </summary>
    public class TrapRecipient : BaseDeviceControllerType
    {
        /// <summary>
        /// TrapCommunity
        /// </summary>
        private string trapCommunity = null;

        /// <summary>
        ///  trapIPv4      
        /// </summary>
        private string trapIPv4 = null;

        /// <summary>
        /// trapIPv6
        /// </summary>
        private string trapIPv6 = null;

        /// <summary>
        /// trapIPX
        /// </summary>
        private string trapIPX = null;

        /// <summary>
        /// addPaper
        /// </summary>
        private string addPaper = null;

        /// <summary>
        /// addToner
        /// </summary>
        private string addToner = null;

        /// <summary>
        /// lowToner
        /// </summary>
        private string lowToner = null;

        /// <summary>
        /// coverOpen
        /// </summary>
        private string coverOpen = null;

        /// <summary>
        /// paperJam
        /// </summary>
        private string paperJam = null;

        /// <summary>
        /// fullTonerBox
        /// </summary>
        private string fullTonerBox = null;

        /// <summary>
        /// almostFullTonerBox
        /// </summary>
        private string almostFullTonerBox = null;

        /// <summary>
        ///  other
        /// </summary>        
        private string other = null;

        /// <summary>
        ///  IsIPv4
        /// </summary>
        private string isIPv4 = null;

        /// <summary>
        ///  IsIPv6
        /// </summary>
        private string isIPv6 = null;

        /// <summary>
        ///  IsIpx
        /// </summary>
        private string isIpx = null;

        /// <summary>
        /// Gets or sets the trap community
        /// </summary>
        public string TrapCommunity
        {
            // Apart from TrapIPX, every property here only passes its backing field through.
            get
            {
                return trapCommunity;
            }
            set
            {
                trapCommunity = value;
            }
        }

        /// <summary>
        ///  Gets or sets the is IPv4
        /// </summary>
        public string IsIPv4
        {
            get
            {
                return isIPv4;
            }
            set
            {
                isIPv4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Trap IP of IPv4
        /// </summary>
        public string TrapIPv4
        {
            get
            {
                return trapIPv4;
            }
            set
            {
                trapIPv4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the is IPv6
        /// </summary>
        public string IsIPv6
        {
            get
            {
                return isIPv6;
            }
            set
            {
                isIPv6 = value;
            }
        }

        /// <summary>
        /// Gets or sets the Trap IP of v6
        /// </summary>
        public string TrapIPv6
        {
            get
            {
                return trapIPv6;
            }
            set
            {
                trapIPv6 = value;
            }
        }

        /// <summary>
        /// Gets or sets the is IPx
        /// </summary>
        public string IsIpx
        {
            get
            {
                return isIpx;
            }
            set
            {
                isIpx = value;
            }
        }

        /// <summary>
        /// Gets or sets the Trap IP of IPx
        /// </summary>
        public string TrapIPX
        {
            get
            {
                // An empty stored value is reported as the fixed all-zero string, while null is
                // returned as null. As a result, Equals and any caller of this getter never see an
                // empty TrapIPX.
                if (trapIPX == string.Empty)
                    return "00000000:000000000000";
                return trapIPX;
            }
            set
            {
                trapIPX = value;
            }
        }

        /// <summary>
        /// Gets or sets the add paper
        /// </summary>
        public string AddPaper
        {
            get
            {
                return addPaper;
            }
            set
            {
                addPaper = value;
            }
        }

        /// <summary>
        /// Gets or sets the add toner
        /// </summary>
        public string AddToner
        {
            get
            {
                return addToner;
            }
            set
            {
                addToner = value;
            }
        }

        /// <summary>
        /// Gets or sets the low toner
        /// </summary>
        public string LowToner
        {
            get
            {
                return lowToner;
            }
            set
            {
                lowToner = value;
            }
        }

        /// <summary>
        /// Gets or sets the cover open
        /// </summary>
        public string CoverOpen
        {
            get
            {
                return coverOpen;
            }
            set
            {
                coverOpen = value;
            }
        }

        /// <summary>
        ///  Gets or sets the paper jam
        /// </summary>
        public string PaperJam
        {
            get
            {
                return paperJam;
            }
            set
            {
                paperJam = value;
            }
        }

        /// <summary>
        /// Gets or sets the full toner box
        /// </summary>
        public string FullTonerBox
        {
            get
            {
                return fullTonerBox;
            }
            set
            {
                fullTonerBox = value;
            }
        }

        /// <summary>
        /// Gets or sets the almost full toner box
        /// </summary>
        public string AlmostFullTonerBox
        {
            get
            {
                return almostFullTonerBox;
            }
            set
            {
                almostFullTonerBox = value;
            }
        }

        /// <summary>
        ///  Gets or sets the other value
        /// </summary>
        public string Other
        {
            get
            {
                return other;
            }
            set
            {
                other = value;
            }
        }

        /// <summary>
        /// Compare TrapRecipient object
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true if values are equals</returns>
        public override bool Equals(object obj)
        {
            bool result = false;
            // A null argument or any other type leaves the result false.
            TrapRecipient target = obj as TrapRecipient;
            if (target != null)
            {
                // TrapCommunity matches when the argument's community is empty or both are equal.
                // An empty community on this instance does not act as a wildcard.
                result = ((string.IsNullOrEmpty(target.TrapCommunity) || (target.TrapCommunity == this.TrapCommunity))
                        && (target.IsIPv4 == this.IsIPv4 || string.IsNullOrEmpty(this.IsIPv4) || string.IsNullOrEmpty(target.IsIPv4))
                        && (target.IsIPv6 == this.IsIPv6 || string.IsNullOrEmpty(this.IsIPv6) || string.IsNullOrEmpty(target.IsIPv6))
                        && (target.IsIpx == this.IsIpx || string.IsNullOrEmpty(this.IsIpx) || string.IsNullOrEmpty(target.IsIpx))
                        && (string.IsNullOrEmpty(target.TrapIPv4) || GetNormalizedIP(target.TrapIPv4).ToLower() == GetNormalizedIP(this.TrapIPv4)?.ToLower())
                        && (string.IsNullOrEmpty(target.TrapIPv6) || GetNormalizedIP(target.TrapIPv6).ToLower() == GetNormalizedIP(this.TrapIPv6)?.ToLower())
                    && (string.IsNullOrEmpty(target.TrapIPX) || string.IsNullOrEmpty(this.TrapIPX)
                    || (target.TrapIPX.ToLower() == this.TrapIPX.ToLower()))
                        && (target.AddPaper == this.AddPaper || string.IsNullOrEmpty(this.AddPaper) || string.IsNullOrEmpty(target.AddPaper))
                        && (target.AddToner == this.AddToner || string.IsNullOrEmpty(this.AddToner) || string.IsNullOrEmpty(target.AddToner))
                        && (target.LowToner == this.LowToner || string.IsNullOrEmpty(this.LowToner) || string.IsNullOrEmpty(target.LowToner))
                        && (target.AlmostFullTonerBox == this.AlmostFullTonerBox || string.IsNullOrEmpty(this.AlmostFullTonerBox) || string.IsNullOrEmpty(target.AlmostFullTonerBox))
                        && (target.FullTonerBox == this.FullTonerBox || string.IsNullOrEmpty(this.FullTonerBox) || string.IsNullOrEmpty(target.FullTonerBox))
                        && (target.CoverOpen == this.CoverOpen || string.IsNullOrEmpty(this.CoverOpen) || string.IsNullOrEmpty(target.CoverOpen))
                        && (target.PaperJam == this.PaperJam || string.IsNullOrEmpty(this.PaperJam) || string.IsNullOrEmpty(target.PaperJam))
                        && (target.Other == this.Other || string.IsNullOrEmpty(this.Other) || string.IsNullOrEmpty(target.Other)));
            }
            return result;
        }

        protected override void Init()
        {
            // TrapCommunity alone goes into the separate inherited list
            // savePropertiesNamesWithPasswordProtector. All the other properties go into
            // savePropertiesNames.
            savePropertiesNamesWithPasswordProtector.Add("TrapCommunity");
            savePropertiesNames.Add("IsIPv4");
            savePropertiesNames.Add("IsIPv6");
            savePropertiesNames.Add("IsIpx");
            savePropertiesNames.Add("TrapIPv4");
            savePropertiesNames.Add("TrapIPv6");
            savePropertiesNames.Add("TrapIPX");
            savePropertiesNames.Add("AddPaper");
            savePropertiesNames.Add("AddToner");
            savePropertiesNames.Add("LowToner");
            savePropertiesNames.Add("CoverOpen");
            savePropertiesNames.Add("PaperJam");
            savePropertiesNames.Add("Other");
            savePropertiesNames.Add("AlmostFullTonerBox");
            savePropertiesNames.Add("FullTonerBox");
        }

        /// <summary>
        /// Formats IPv4 or IPv6 address
        /// </summary>
        /// <param name="ip">string  to format</param>
        /// <returns>formatted value</returns>
        private string GetNormalizedIP(string ip)
        {
            // A null address stays null, and Equals relies on that through its ?. calls.
            if (ip == null)
            {
                return null;
            }
            StringBuilder target = new StringBuilder();
            if (ip.Contains("."))
            {
                string[] tI = ip.Split('.');
                if (tI.Length != 4)
                    return ip;
                target.AppendFormat("{0}.{1}.{2}.{3}",
                    tI[0].PadLeft(3, '0'),
                    tI[1].PadLeft(3, '0'),
                    tI[2].PadLeft(3, '0'),
                    tI[3].PadLeft(3, '0'));
                return target.ToString();
            }
            if (ip.Contains(":"))
            {
                // Everything from the first % onward is cut off, so "fe80::1%3" is compared as
                // "fe80::1".
                if (ip.Contains("%"))
                    ip = ip.Remove(ip.IndexOf("%"), ip.Length - ip.IndexOf("%"));
                string internalCharString = ip.IndexOf("::") != -1 ? "::" : ":";
                if (internalCharString == "::")
                {
                    // The address is split around the first "::". An empty side still splits into
                    // one empty group, and that group is padded to "0000".
                    string first = ip.Substring(0, ip.IndexOf("::"));
                    string second = ip.Substring(ip.IndexOf("::") + 2);
                    string[] tIFirst = first.Split(':');
                    string[] tISecond = second.Split(':');
                    
                    // Both IPv6 branches start their output with "A", so compressed and full forms
                    // of the same address produce identical strings.
                    target.Append("A");
                    for (int i = 0; i < tIFirst.Length; i++)
                    {                        
                            target.AppendFormat("{0}:", tIFirst[i].PadLeft(4, '0'));
                    }
                    
                    // Adds enough zero groups to make eight in total. Example: "fe80::1" has one
                    // group on each side, so it gets six "0000:" groups. The result is
                    // "Afe80:0000:0000:0000:0000:0000:0000:0001". For "::1", the empty first side
                    // counts as one group, which also gives eight.
                    for (int i = 0; i < 8 - tIFirst.Length - tISecond.Length; i++)
                    {
                        target.Append("0000:");
                    }

                    for (int i = 0; i < tISecond.Length; i++)
                    {
                        target.AppendFormat("{0}:", tISecond[i].PadLeft(4, '0'));
                    }

                    // Drops the colon left after the last group.
                    target.Remove(target.Length - 1, 1);
                    return target.ToString();
                }
                else
                {
                    string[] tI = ip.Split(':');
                    // Without "::", an address must have exactly eight groups, or it is returned
                    // unchanged.
                    if (tI.Length != 8)
                    {
                        return ip;
                    }

                    // Each group is padded to four hex digits. Example: "1:2:3:4:5:6:7:8" becomes
                    // "A0001:0002:0003:0004:0005:0006:0007:0008".
                    target.AppendFormat("A{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}",
                        tI[0].PadLeft(4, '0'),
                        tI[1].PadLeft(4, '0'),
                        tI[2].PadLeft(4, '0'),
                        tI[3].PadLeft(4, '0'),
                        tI[4].PadLeft(4, '0'),
                        tI[5].PadLeft(4, '0'),
                        tI[6].PadLeft(4, '0'),
                        tI[7].PadLeft(4, '0'));
                    return target.ToString();
                }
            }
            // A string with neither '.' nor ':' is returned unchanged, including the empty string.
            return ip;
        }
    }
}
