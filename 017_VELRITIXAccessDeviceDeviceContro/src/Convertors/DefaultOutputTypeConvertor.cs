using System;
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter for DefaultOutputType
    /// </summary>
    internal class DefaultOutputTypeConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger<DefaultOutputTypeConvertor> Log = Logger.Create<DefaultOutputTypeConvertor>();

        /// <summary>
        /// Dictionary
        /// </summary>
        private Dictionary<string, string> dict = new Dictionary<string, string>();

        /// <summary>
        /// Initialize the convertor
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<XmlNode> valueMap, KmwsProperty prop)
        {
            try
            {
                foreach (XmlNode node in valueMap)
                {
                    string voValue = node.Attributes.GetNamedItem("vo").Value;
                    string uiValue = node.Attributes.GetNamedItem("ui").Value;
                    // Add throws on a repeated vo key. The catch then stops the loop, so that node
                    // and every later node are dropped, unlike the per-node handling in the
                    // address book converter.
                    this.dict.Add(voValue, uiValue);
                }
            }
            catch (Exception ex)
            {
                Log.LogError("Initialize(): Exception caught: ", ex);
                return;
            }
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            // This list is replaced by the cast on the following line, so input that is not an
            // IList<OUTPUT_BIN_TYPE> gives null here.
            IList<OUTPUT_BIN_TYPE> outputBinTypeList = new List<OUTPUT_BIN_TYPE>();
            List<object> outputBinList = new List<object>();
            outputBinTypeList = obj as IList<OUTPUT_BIN_TYPE>;

            // Wrong-typed input, empty input or an empty map gives an empty list, never null. Bin
            // types not found in the map are left out silently.
            if (this.dict.Count > 0 && outputBinTypeList != null && outputBinTypeList.Count > 0)
            {
                foreach (OUTPUT_BIN_TYPE binType in outputBinTypeList)
                {
                    string uiValue;
                    if (this.dict.TryGetValue(binType.ToString(), out uiValue))
                    {
                        outputBinList.Add(uiValue);
                    }
                }
            }

            return outputBinList;
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            // This is one-way: UI values are never converted back, and the result is always null.
            return null;
        }
    }
}
