using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter for EncryptionKeyList
    /// </summary>
    internal class EncryptionKeyListConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger<EncryptionKeyListConvertor> Log = Logger.Create<EncryptionKeyListConvertor>();

        /// <summary>
        /// Initialize the convertor
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<XmlNode> valueMap, KmwsProperty prop)
        {
            return;
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            List<string> list = new List<string>();
            try
            {
                IEnumerable encryptionKeyEntry = obj as IEnumerable;
                if (encryptionKeyEntry == null)
                {
                    return null;
                }

                // Each item must be an ENCRYPTION_KEY_ENTRY, or the cast throws and the method
                // returns null. Entries are placed by key number, so they must arrive in ascending
                // order.
                foreach (ENCRYPTION_KEY_ENTRY key in encryptionKeyEntry)
                {
                    // Gaps are padded with empty strings so that key n sits at index n - 1. For
                    // example, keys 1 and 4 give [k1, "", "", k4].
                    while (list.Count < key.encryption_key_number - 1)
                    {
                        list.Add(string.Empty);
                    }

                    list.Add(key.encryption_key);
                }

                // The list is padded to at least 20 slots, but more than 20 entries are not
                // trimmed. An entry out of order or repeated is appended at the end, not at its
                // number.
                while (list.Count < 20)
                {
                    list.Add(string.Empty);
                }

                return list;
            }
            catch (Exception ex)
            {
                Log.LogError("Vo2Ui(): Exception caught:", ex);
                return null;
            }
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            try
            {
                // Keys are never sent back to the device, so the result is always null.
                return null;
            }
            catch (Exception ex)
            {
                Log.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
    }
}
