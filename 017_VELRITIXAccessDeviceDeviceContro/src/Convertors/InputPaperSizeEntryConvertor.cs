/*
 * Converts cassette custom-size values between device setting entries and lists of strings,
 * choosing the field by the property id stored in Initialize, which must run first. Vo2Ui emits
 * one string per input entry: width or height from media-information entries, or minimum or
 * maximum limits from capability entries, with "0" or "-1" filling in where no custom input
 * exists. When the call stack contains "MultiSetFlowController" and a particular tray mix is
 * present, the width and height lists are padded and shifted. Ui2Vo handles width or height only
 * and always produces a single MP_TRAY entry.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;


namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class InputPaperSizeEntryConvertor : IPropertyConvertor
    {
        private readonly Dictionary<string, string> paperInSizeMapping = new Dictionary<string, string>();
        private readonly Dictionary<string, string> paperDimMapping = new Dictionary<string, string>();
        private KmwsDeviceController.KmwsProperty m_value;

        private static readonly ILogger<ArrayConvertor> m_log = Logger.Create<ArrayConvertor>();

        public void Initialize(List<XmlNode> XmlNodeList, KmwsDeviceController.KmwsProperty prop)
        {
            m_value = prop;
        }

        public object Vo2Ui(object obj)
        {
            // Captured as text at entry so that IsMultiSetFlowController can search the caller
            // frames for the marker.
            string callStack = new System.Diagnostics.StackTrace().ToString();
            List<string> customSizeList = new List<string>();

            // Null and non-enumerable input both yield null rather than an empty list.
            if (obj == null)
            {
                return null;
            }

            IEnumerable enumerable = obj as IEnumerable;
            if (enumerable == null)
            {
                return null;
            }

            // One string per entry, in input order. An entry with no custom_input contributes "0",
            // so list positions stay aligned with the entries.
            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.CASSETTE_MEDIA_INFORMATION_WIDTH)
            {
                List<string> cassetteNames = new List<string>();
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.width.ToString());
                    }
                    else
                    {
                        customSizeList.Add("0");
                    }
                    cassetteNames.Add(itm.cassette_type.ToString());
                }


                bool isMFP = IsMultiSetFlowController(callStack);
                if (isMFP)
                {
                    // The list is padded only when both inserter trays are present and CASSETTE_5
                    // is not. For example, ["10","20","30"] gains "0" and then becomes
                    // ["10","0","20","30"]: the last two values move one slot right and "0" fills
                    // the gap. Both inserters being present guarantees at least three items, so
                    // the Count - 3 index is valid.
                    if (!cassetteNames.Contains("CASSETTE_5") && cassetteNames.Contains("INSERTER_UPPER_TRAY") && cassetteNames.Contains("INSERTER_LOWER_TRAY"))
                    {
                        customSizeList.Add("0");
                        customSizeList[customSizeList.Count - 1] = customSizeList[customSizeList.Count - 2];
                        customSizeList[customSizeList.Count - 2] = customSizeList[customSizeList.Count - 3];
                        customSizeList[customSizeList.Count - 3] = "0";
                    }
                }

            }

            // Same logic as the width block but reads height, including the same padding shift.
            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.CASSETTE_MEDIA_INFORMATION_HEIGHT)
            {
                List<string> cassetteNames = new List<string>();
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.height.ToString());
                    }
                    else
                    {
                        customSizeList.Add("0");
                    }
                    cassetteNames.Add(itm.cassette_type.ToString());
                }

                bool isMFP = IsMultiSetFlowController(callStack);
                if (isMFP)
                {
                    if (!cassetteNames.Contains("CASSETTE_5") && cassetteNames.Contains("INSERTER_UPPER_TRAY") && cassetteNames.Contains("INSERTER_LOWER_TRAY"))
                    {
                        customSizeList.Add("0");
                        customSizeList[customSizeList.Count - 1] = customSizeList[customSizeList.Count - 2];
                        customSizeList[customSizeList.Count - 2] = customSizeList[customSizeList.Count - 3];
                        customSizeList[customSizeList.Count - 3] = "0";
                    }
                }
            }

            // The capability blocks cast every element to
            // CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY, so media-information entries here throw
            // InvalidCastException. Entries with no custom_input give "-1".
            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.MEDIA_CUSTOM_SIZE_CAPABILITIES_WIDTH_MIN_VALUE)
            {
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.width.min_value.ToString());
                    }
                    else
                    {
                        customSizeList.Add("-1");
                    }
                }

            }

            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.MEDIA_CUSTOM_SIZE_CAPABILITIES_WIDTH_MAX_VALUE)
            {
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.width.max_value.ToString());
                    }
                    else
                    {
                        customSizeList.Add("-1");
                    }
                }
            }

            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.MEDIA_CUSTOM_SIZE_CAPABILITIES_HEIGHT_MIN_VALUE)
            {
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.height.min_value.ToString());
                    }
                    else
                    {
                        customSizeList.Add("-1");
                    }
                }
            }

            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.MEDIA_CUSTOM_SIZE_CAPABILITIES_HEIGHT_MAX_VALUE)
            {
                foreach (DeviceSettings.CASSETTE_MEDIA_INFORMATION_CAPABILITY_ENTRY itm in enumerable)
                {
                    if (itm.custom_input != null)
                    {
                        customSizeList.Add(itm.custom_input.height.max_value.ToString());
                    }
                    else
                    {
                        customSizeList.Add("-1");
                    }
                }
            }
            // The checks are independent, but the property id matches at most one of them. An
            // unmatched id returns an empty list.
            return customSizeList;
        }
        /// <summary>
        /// Builds a single MP_TRAY entry from only the first value; any further values are ignored.
        /// Empty input throws on valueTexts[0].
        /// </summary>
        public object Ui2Vo(object obj)
        {
            List<DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY> cassetteList = new List<DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY>();
            VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY cassette = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_MEDIA_INFORMATION_ENTRY();
            VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CUSTOM_MEDIA_SIZE_ENTRY inputMediaSize = new VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CUSTOM_MEDIA_SIZE_ENTRY();

            cassette.cassette_type = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.CASSETTE_TYPE.MP_TRAY;
            cassette.cassette_typeSpecified = true;

            List<string> valueTexts = new List<string>();
            // Null input throws NullReferenceException at the foreach, and so does a null element
            // at ToString.
            foreach (object item in (obj as IEnumerable))
            {
                valueTexts.Add(item.ToString());
            }

            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.CASSETTE_MEDIA_INFORMATION_WIDTH)
            {
                // Convert.ToInt32 parses the text, so "210" becomes 210. Non-numeric text throws
                // FormatException.
                inputMediaSize.width = Convert.ToInt32(valueTexts[0]);
                inputMediaSize.widthSpecified = true;
                cassette.custom_input = inputMediaSize;
            }

            if (m_value.TorlelinPropertyId == TorlelinEntryPoint.ID.CASSETTE_MEDIA_INFORMATION_HEIGHT)
            {
                inputMediaSize.height = Convert.ToInt32(valueTexts[0]);
                inputMediaSize.heightSpecified = true;
                cassette.custom_input = inputMediaSize;
            }

            // For any other property id, the single MP_TRAY entry is still returned, but without
            // custom_input.
            cassetteList.Add(cassette);
            return cassetteList.ToArray();
        }

        /// <summary>
        /// A case-sensitive substring test over the whole trace text; any frame containing the
        /// marker counts.
        /// </summary>
        public bool IsMultiSetFlowController(string callStack)
        {
            bool isMFP = false;
            if (callStack.Contains("MultiSetFlowController"))
            {
                isMFP = true;
            }
            return isMFP;
        }
    }
}
