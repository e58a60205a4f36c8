/*
 * Translates the SNMP trap recipient setting between a device-side list of TrapRecipient objects
 * and a UI-side nested DeviceSettingsValues map that always holds two recipients. MsteToUi reads
 * the first two list entries and turns each into a map of values keyed by CountTP(base, recipient
 * index). It then nests those maps under CountTP(10148, 1) and CountTP(10148, 2). UiToMste runs
 * the reverse path: it deserializes the UI JSON text, finds the two nested maps under the same
 * keys and rebuilds a two-element TrapRecipient array. Both directions rely on the same base
 * numbers, so a key added on one side must be added on the other to survive a round trip; failures
 * are logged as warnings and returned as null.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
    /// <summary>
    /// Class for converting device settings between UI and MSTE for SnmpTrap
    /// </summary>
    public class SnmpTrapConverter : ConverterInfo
    {
        #region Fields
        /// <summary>
        /// Instance of logger class
        /// </summary>
        private static readonly ILogger<SnmpTrapConverter> Logger = OBROVIK.Utility.Common.Log.Logger.Create<SnmpTrapConverter>();
        #endregion

        #region Methods
        /// <summary>
        /// Converts property from format used in MSTE to format used in UI
        /// </summary>
        /// <param name="msteValue">Value in MSTE format</param>
        /// <param name="spType">Scope of the property</param>
        /// <returns>Returns converted property in UI format</returns>
        public override Object MsteToUi(Object msteValue, byte spType)
        {
            // Stays null unless the input is enumerable, and the null check below then turns that
            // into a logged null return.
            List<TrapRecipient> MsteTrapRecipientList = null;

            IEnumerable msteArray = msteValue as IEnumerable;
            if (msteArray != null)
            {
                // Every element must be a TrapRecipient or null, because Cast throws
                // InvalidCastException for any other element type and nothing here catches it.
                MsteTrapRecipientList = msteArray.Cast<TrapRecipient>().ToList();
            }

            if (MsteTrapRecipientList == null)
            {
                Logger.LogWarning("MsteToUi(): Received value is not an array of TrapRecipient elements");
                return null;
            }

            // recipient 1 settings
            DeviceSettingsValues recipient1 = DeviceSettingsValuesFromTrapRecipient(MsteTrapRecipientList[0], 1);
            // recipient 2 settings
            DeviceSettingsValues recipient2 = DeviceSettingsValuesFromTrapRecipient(MsteTrapRecipientList[1], 2);

            // Only entries 0 and 1 are read above, so a list with fewer than two entries throws
            // ArgumentOutOfRangeException and any later entries are ignored.
            DeviceSettingsValues uiValue = new DeviceSettingsValues();
            // Keys are CountTP(10148, n), for example 10148 * 100 + 1 = 1014801 for recipient 1
            // and 1014802 for recipient 2, which are the same keys UiToMste looks up. A null list
            // entry is stored here as a null value rather than rejected.
            uiValue.Add(CountTP(10148, 1), recipient1);
            uiValue.Add(CountTP(10148, 2), recipient2);

            return uiValue;
        }

        /// <summary>
        /// Converts property from format used in UI to MSTE format
        /// </summary>
        /// <param name="uiValue">Value in UI format</param>
        /// <returns>Returns converted property in MSTE format</returns>
        public override Object UiToMste(Object uiValue)
        {
            // The input is expected to be JSON text or an object whose ToString gives JSON. A null
            // uiValue throws inside the try, is caught, and also ends in a null return.
            try
            {
                // unpack complex object
                uiValue = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue.ToString());
            }
            catch
            {
                Logger.LogWarning("UiToMste(): uiValue is not valid");

                return null;
            }

            // Deserializing JSON text such as null yields a null object, which this cast and check
            // reject.
            DeviceSettingsValues deviceSettingsValues = uiValue as DeviceSettingsValues;
            if (deviceSettingsValues == null)
            {
                Logger.LogWarning("UiToMste(): Received value is not complex property");

                return null;
            }

            // recipient 1 settings
            int recipientTP = CountTP(10148, 1);
            if (!deviceSettingsValues.ContainsKey(recipientTP))
            {
                Logger.LogWarning("UiToMste(): Received value doesn't contain recipient 1 property");

                return null;
            }
            // After deserialization the nested value must itself be a DeviceSettingsValues,
            // because any other type becomes null through the as cast and is rejected below.
            DeviceSettingsValues recipient1 = deviceSettingsValues[recipientTP] as DeviceSettingsValues;
            if (recipient1 == null)
            {
                Logger.LogWarning("UiToMste(): Received recipient 1 is not a complex property");

                return null;
            }

            // recipient 2 settings
            recipientTP = CountTP(10148, 2);
            if (!deviceSettingsValues.ContainsKey(recipientTP))
            {
                Logger.LogWarning("UiToMste(): Received value doesn't contain recipient 2 property");

                return null;
            }
            DeviceSettingsValues recipient2 = deviceSettingsValues[recipientTP] as DeviceSettingsValues;
            if (recipient2 == null)
            {
                Logger.LogWarning("UiToMste(): Received recipient 2 is not a complex property");

                return null;
            }

            // Both recipients are checked for presence and type before either is built, so a bad
            // recipient 2 still yields null even if recipient 1 is fine.
            TrapRecipient trapRecipient1 = TrapRecipientFromDeviceSettingsValues(recipient1, 1);
            if (trapRecipient1 == null)
            {
                Logger.LogWarning("UiToMste(): Unable to create recipient 1 object");

                return null;
            }

            TrapRecipient trapRecipient2 = TrapRecipientFromDeviceSettingsValues(recipient2, 2);
            if (trapRecipient2 == null)
            {
                Logger.LogWarning("UiToMste(): Unable to create recipient 2 object");

                return null;
            }

            // Index 0 holds recipient 1 and index 1 holds recipient 2, which is the order MsteToUi
            // reads back.
            return new[] { trapRecipient1, trapRecipient2 };
        }
        #region CounterTP
        /// <summary>
        /// Flattens one recipient into a map keyed by CountTP(base, parameter), where parameter is
        /// the recipient index, so the two recipients' keys do not collide. For example, the
        /// TrapCommunity of recipient 2 lands under 10240 * 100 + 2 = 1024002. A null recipient
        /// gives a null map.
        /// </summary>
        private DeviceSettingsValues DeviceSettingsValuesFromTrapRecipient(TrapRecipient TrapRecipient, int parameter)
        {
            if (TrapRecipient == null)
            {
                Logger.LogWarning($"DeviceSettingsValuesToTrapRecipient(): Received empty recipient {parameter} settings");
                return null;
            }

            DeviceSettingsValues uiValue = new DeviceSettingsValues();

            // These fifteen base numbers must match those in TrapRecipientFromDeviceSettingsValues
            // one for one, or that value is lost on the way back.
            uiValue.Add(CountTP(10240, parameter), TrapRecipient.TrapCommunity);
            uiValue.Add(CountTP(10227, parameter), TrapRecipient.IsIPv4);
            uiValue.Add(CountTP(10241, parameter), TrapRecipient.TrapIPv4);
            uiValue.Add(CountTP(10228, parameter), TrapRecipient.IsIPv6);
            uiValue.Add(CountTP(10242, parameter), TrapRecipient.TrapIPv6);
            uiValue.Add(CountTP(10229, parameter), TrapRecipient.IsIpx);
            uiValue.Add(CountTP(10243, parameter), TrapRecipient.TrapIPX);
            uiValue.Add(CountTP(10244, parameter), TrapRecipient.AddPaper);
            uiValue.Add(CountTP(10245, parameter), TrapRecipient.AddToner);
            uiValue.Add(CountTP(10246, parameter), TrapRecipient.LowToner);
            uiValue.Add(CountTP(10247, parameter), TrapRecipient.CoverOpen);
            uiValue.Add(CountTP(10248, parameter), TrapRecipient.PaperJam);
            uiValue.Add(CountTP(10249, parameter), TrapRecipient.FullTonerBox);
            uiValue.Add(CountTP(10250, parameter), TrapRecipient.AlmostFullTonerBox);
            uiValue.Add(CountTP(10251, parameter), TrapRecipient.Other);

            return uiValue;
        }

        /// <summary>
        /// Builds a fresh TrapRecipient and sets only the properties whose keys are present, so a
        /// missing key leaves that property as the TrapRecipient constructor set it. Returns null
        /// only when settings itself is null.
        /// </summary>
        private TrapRecipient TrapRecipientFromDeviceSettingsValues(DeviceSettingsValues settings, int parameter)
        {
            if (settings == null)
            {
                Logger.LogWarning($"DeviceSettingsValuesToTrapRecipient(): Received empty recipient {parameter} settings");
                return null;
            }

            TrapRecipient TrapRecipient = new TrapRecipient();

            if (settings.ContainsKey(CountTP(10240, parameter)))
            {
                // Each value is read with as string, so a value of any other type becomes null
                // instead of throwing.
                TrapRecipient.TrapCommunity = settings[CountTP(10240, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10227, parameter)))
            {
                TrapRecipient.IsIPv4 = settings[CountTP(10227, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10241, parameter)))
            {
                TrapRecipient.TrapIPv4 = settings[CountTP(10241, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10228, parameter)))
            {
                TrapRecipient.IsIPv6 = settings[CountTP(10228, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10242, parameter)))
            {
                TrapRecipient.TrapIPv6 = settings[CountTP(10242, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10229, parameter)))
            {
                TrapRecipient.IsIpx = settings[CountTP(10229, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10243, parameter)))
            {
                TrapRecipient.TrapIPX = settings[CountTP(10243, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10244, parameter)))
            {
                TrapRecipient.AddPaper = settings[CountTP(10244, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10245, parameter)))
            {
                TrapRecipient.AddToner = settings[CountTP(10245, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10246, parameter)))
            {
                TrapRecipient.LowToner = settings[CountTP(10246, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10247, parameter)))
            {
                TrapRecipient.CoverOpen = settings[CountTP(10247, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10248, parameter)))
            {
                TrapRecipient.PaperJam = settings[CountTP(10248, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10249, parameter)))
            {
                TrapRecipient.FullTonerBox = settings[CountTP(10249, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10250, parameter)))
            {
                TrapRecipient.AlmostFullTonerBox = settings[CountTP(10250, parameter)] as string;
            }
            if (settings.ContainsKey(CountTP(10251, parameter)))
            {
                TrapRecipient.Other = settings[CountTP(10251, parameter)] as string;
            }

            // A map with none of the expected keys still yields a non-null recipient with every
            // property left at its initial value.
            return TrapRecipient;
        }

        /// <summary>
        /// Mask TP with true MTP: current function for 1 additional parameter
        /// </summary>
        /// <param name="TP">Sample TP</param>
        /// <param name="parameter">Index of the additional parameter</param>
        /// <returns>Returns TP multiplied by 100 plus the parameter</returns>
        private int CountTP(int TP, int parameter)
        {
            // Packs a base number and an index into one int, as in 10240 * 100 + 1 = 1024001. The
            // index must stay within 0 to 99, or it spills into the next base's keys, since 10240
            // with 100 equals 10241 with 0. A TP above 21474836 overflows int.
            return TP * 100 + parameter;
        }
        #endregion
        #endregion
    }
}
