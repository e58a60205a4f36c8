/*
 * Reports whether a finisher is attached by scanning the device's output-bin list for a bin type
 * that the configuration marks as "Yes". Initialize must run first: it fills two lookup tables
 * from the "vo" and "ui" attributes of the XML nodes. Vo2Ui then uses the vo-to-ui table to decide
 * the answer. The property is read-only, so Ui2Vo only logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DeviceInformation = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class FinisherConvertor : IPropertyConvertor
    {
        private static readonly ILogger<FinisherConvertor> Log = OBROVIK.Utility.Common.Log.Logger.Create<FinisherConvertor>();
        private readonly System.Collections.Generic.Dictionary<string, string> voByUi = new System.Collections.Generic.Dictionary<string, string>();
        private readonly System.Collections.Generic.Dictionary<string, string> uiByVo = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Each node adds one pair to both tables, and a later node with the same key overwrites an
        /// earlier one. A node lacking either attribute makes GetNamedItem return null, so reading
        /// Value throws, and that node is skipped with a logged error before either table is
        /// touched.
        /// </summary>
        public void Initialize(List<XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
        {
            for (int index = 0; index < nodes.Count; ++index)
            {
                try
                {
                    XmlNode xmlNode = nodes[index];
                    if (xmlNode.Attributes != null)
                    {
                        string Value = xmlNode.Attributes.GetNamedItem("vo").Value;
                        string key = xmlNode.Attributes.GetNamedItem("ui").Value;
                        voByUi[key] = Value;
                        this.uiByVo[Value] = key;
                    }
                }
                catch (Exception ex)
                {
                    FinisherConvertor.Log.LogError("Initialize(): Exception caught while initializing FinisherConvertor:", ex);
                }
            }
        }

        /// <summary>
        /// Returns null when value is not an output-bin array, otherwise "No" unless some bin's
        /// type name maps to exactly "Yes". For example, a bin whose type maps to "Yes" stops the
        /// loop and yields "Yes"; types with no mapping or mapped to anything else leave "No".
        /// </summary>
        public object Vo2Ui(object value)
        {
            string installed = (string) null;
            if (value is DeviceInformation.OUTPUT_BIN_INFORMATION_ENTRY[] outputBinInformationEntryArray)
            {
                installed = "No";
                foreach (DeviceInformation.OUTPUT_BIN_INFORMATION_ENTRY outputBinInformationEntry in outputBinInformationEntryArray)
                {
                    string uiValue;
                    if (this.uiByVo.TryGetValue(outputBinInformationEntry.type.ToString(), out uiValue) && string.CompareOrdinal(uiValue, "Yes") == 0)
                    {
                        installed = uiValue;
                        break;
                    }
                }
            }
            return installed;
        }

        /// <summary>
        /// Writing is refused: the error is logged and null is returned instead of a device value.
        /// </summary>
        public object Ui2Vo(object value)
        {
            FinisherConvertor.Log.LogError("Ui2Vo(): Invalid operation. Attempt to conver read only property \"Is Finisher attached\" (20301)");
            return null;
        }
    }
}
