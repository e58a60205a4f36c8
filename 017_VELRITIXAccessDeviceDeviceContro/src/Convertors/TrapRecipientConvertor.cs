/*
 * Converts SNMP trap recipient lists between the device's SOAP entry type and the TrapRecipient
 * type used on the UI side. Vo2Ui walks the device entries and builds a TrapRecipient array, and
 * Ui2Vo does the reverse and builds an SNMP_TRAP_RECIPIENT_ENTRY array. Each on/off setting is the
 * text "On" or "Off" on the UI side. On the device side it is an ON_OFF_TYPE value with a matching
 * ...Specified flag. The class keeps no state, so the two methods can be called in any order.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Initialize ignores both of its arguments, so this convertor reads no mapping nodes from
    /// configuration.
    /// </summary>
    internal class TrapRecipientConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="convertors"></param>
        /// <param name="kmProperty"></param>
        public void Initialize(List<XmlNode> convertors, KmwsDeviceController.KmwsProperty kmProperty) 
        {
        }

        /// <summary>
        /// Vo2Ui
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Vo2Ui(object value)
        {
            // Null input and non-enumerable input both return null, not an empty array, so a
            // caller cannot tell the two cases apart from the result.
            if (value == null )
            {
                return null;
            }
            if (!(value is IEnumerable arr))
            {
                return null;
            }
            List<TrapRecipient> cc = new List<TrapRecipient>();
            // The typed foreach casts every item to SNMP_TRAP_RECIPIENT_ENTRY and throws
            // InvalidCastException on any other type; selected_errors is then read with no null
            // check, so each entry must carry one.
            foreach (SNMP_TRAP_RECIPIENT_ENTRY v in arr)
            {
                TrapRecipient c = new TrapRecipient();
                // A setting is copied only when its Specified marker is set; otherwise the
                // TrapRecipient property is never assigned and keeps whatever default
                // TrapRecipient gives it.
                if (v.selected_errors.add_paperSpecified)
                {
                    // Only ON maps to "On"; every other ON_OFF_TYPE value becomes "Off".
                    c.AddPaper = (v.selected_errors.add_paper == ON_OFF_TYPE.ON ? "On" : "Off");
                }

                if (v.selected_errors.add_tonerSpecified)
                {
                    c.AddToner = (v.selected_errors.add_toner == ON_OFF_TYPE.ON ? "On" : "Off");
                }

                if (v.selected_errors.cover_openSpecified)
                {
                    c.CoverOpen = (v.selected_errors.cover_open == ON_OFF_TYPE.ON ? "On" : "Off");
                }

                if (v.selected_errors.low_tonerSpecified)
                {
                    c.LowToner = (v.selected_errors.low_toner == ON_OFF_TYPE.ON ? "On" : "Off");
                }

                if (v.selected_errors.all_other_errorsSpecified)
                {
                    c.Other = (v.selected_errors.all_other_errors == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.selected_errors.near_full_waste_tonerSpecified)
                {
                    c.AlmostFullTonerBox = (v.selected_errors.near_full_waste_toner == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.selected_errors.full_waste_tonerSpecified)
                {
                    c.FullTonerBox = (v.selected_errors.full_waste_toner == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.selected_errors.paper_jamSpecified)
                {
                    c.PaperJam = (v.selected_errors.paper_jam == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.trap_ipv4_enable_modeSpecified)
                {
                    c.IsIPv4 = (v.trap_ipv4_enable_mode == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.trap_ipv6_enable_modeSpecified)
                {
                    c.IsIPv6 = (v.trap_ipv6_enable_mode == ON_OFF_TYPE.ON ? "On" : "Off");
                }
                if (v.trap_ipx_enable_modeSpecified)
                {
                    c.IsIpx = (v.trap_ipx_enable_mode == ON_OFF_TYPE.ON ? "On" : "Off");
                }

                // The community string is copied as it is, including null.
                c.TrapCommunity = v.trap_community;

                // Addresses keep two cases apart: a missing address object gives null, while an
                // address object whose Value is null gives "". For example, a trap_ipv4_address
                // that is present with a null Value yields TrapIPv4 = "".
                if (v.trap_ipv4_address == null)
                {
                    c.TrapIPv4 = null;
                }
                else
                {
                    c.TrapIPv4 = v.trap_ipv4_address.Value;
                    if (c.TrapIPv4 == null)
                    {
                        c.TrapIPv4 = "";
                    }
                }

                if (v.trap_ipv6_address == null)
                {
                    c.TrapIPv6 = null;
                }
                else
                {
                    c.TrapIPv6 = v.trap_ipv6_address.Value;
                    if (c.TrapIPv6 == null)
                    {
                        c.TrapIPv6 = "";
                    }
                }

                if (v.trap_ipx_address == null)
                {
                    c.TrapIPX = null;
                }
                else
                {
                    c.TrapIPX = v.trap_ipx_address.Value;
                    if (c.TrapIPX == null)
                    {
                        c.TrapIPX = "";
                    }
                }

                cc.Add(c);
            }
            // An empty input sequence gives an empty array, not null.
            return cc.ToArray();
        }

        /// <summary>
        /// Ui2Vo
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Ui2Vo(object value)
        {
            // The null and non-enumerable rules match Vo2Ui; every element must be a
            // TrapRecipient, or the typed foreach throws InvalidCastException.
            if (value == null )
            {
                return null;
            }
            if (!(value is IEnumerable arr))
            {
                return null;
            }
            List<SNMP_TRAP_RECIPIENT_ENTRY> ccc = new List<SNMP_TRAP_RECIPIENT_ENTRY>();
            foreach (TrapRecipient c in arr)
            {
                SNMP_TRAP_RECIPIENT_ENTRY v = new SNMP_TRAP_RECIPIENT_ENTRY();
                // All three address objects are created for every entry, even when the UI value is
                // null. A null TrapIPv4 therefore comes back as an address object with a null
                // Value, and Vo2Ui would turn that into "" rather than null.
                v.selected_errors = new EVENT_ERROR_TRAP_ITEM_ENTRY();
                v.trap_ipv4_address = new IPV4_ADDRESS_TYPE();
                v.trap_ipv6_address = new IPV6_ADDRESS_TYPE();
                v.trap_ipx_address = new IPX_ADDRESS_TYPE();

                // Null or empty text leaves the Specified flag false, and under XmlSerializer's
                // xxxSpecified convention that keeps the element out of the serialized data.
                // Matching is exact and case-sensitive: "On" gives enum value 1, while "on", "Off"
                // or any other non-empty text gives 0.
                if (!string.IsNullOrEmpty(c.AddPaper))
                {
                    v.selected_errors.add_paper = (ON_OFF_TYPE)(c.AddPaper == "On" ? 1 : 0);
                    v.selected_errors.add_paperSpecified = true;
                }

                if (!string.IsNullOrEmpty(c.AddToner))
                {
                    v.selected_errors.add_toner = (ON_OFF_TYPE)(c.AddToner == "On" ? 1 : 0);
                    v.selected_errors.add_tonerSpecified = true;
                }

                if (!string.IsNullOrEmpty(c.Other))
                {
                    v.selected_errors.all_other_errors = (ON_OFF_TYPE)(c.Other == "On" ? 1 : 0);
                    v.selected_errors.all_other_errorsSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.CoverOpen))
                {
                    v.selected_errors.cover_open = (ON_OFF_TYPE)(c.CoverOpen == "On" ? 1 : 0);
                    v.selected_errors.cover_openSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.LowToner))
                {
                    v.selected_errors.low_toner = (ON_OFF_TYPE)(c.LowToner == "On" ? 1 : 0);
                    v.selected_errors.low_tonerSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.AlmostFullTonerBox))
                {
                    v.selected_errors.near_full_waste_toner = (ON_OFF_TYPE)(c.AlmostFullTonerBox == "On" ? 1 : 0);
                    v.selected_errors.near_full_waste_tonerSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.FullTonerBox))
                {
                    v.selected_errors.full_waste_toner = (ON_OFF_TYPE)(c.FullTonerBox == "On" ? 1 : 0);
                    v.selected_errors.full_waste_tonerSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.PaperJam))
                {
                    v.selected_errors.paper_jam = (ON_OFF_TYPE)(c.PaperJam == "On" ? 1 : 0);
                    v.selected_errors.paper_jamSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.IsIPv4))
                {
                    v.trap_ipv4_enable_mode = (ON_OFF_TYPE)(c.IsIPv4 == "On" ? 1 : 0);
                    v.trap_ipv4_enable_modeSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.IsIPv6))
                {
                    v.trap_ipv6_enable_mode = (ON_OFF_TYPE)(c.IsIPv6 == "On" ? 1 : 0);
                    v.trap_ipv6_enable_modeSpecified = true;
                }
                if (!string.IsNullOrEmpty(c.IsIpx))
                {
                    v.trap_ipx_enable_mode = (ON_OFF_TYPE)(c.IsIpx == "On" ? 1 : 0);
                    v.trap_ipx_enable_modeSpecified = true;
                }

                // Community and address text is passed through with no validation or trimming.
                v.trap_community = c.TrapCommunity;
                v.trap_ipv4_address.Value = c.TrapIPv4;
                v.trap_ipv6_address.Value = c.TrapIPv6;
                v.trap_ipx_address.Value = c.TrapIPX;

                ccc.Add(v);
            }
            return ccc.ToArray();
        }
    } 
}
