using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using PROXY_ACCOUNT_SERVICE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.SERVICE_TYPE;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter for DeviceRegistration/ProxyPassword and DeviceRegistration/ProxyUserName  values
    /// </summary>
    internal class DeviceRegistrationProxyConvertor : IPropertyConvertor
    {
        /// <summary>
        /// KmwsProperty instance
        /// </summary>
        private KmwsProperty _kmwsprop;

        /// <summary>
        /// Initializes the convertors
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<XmlNode> valueMap, KmwsProperty prop)
        {
            _kmwsprop = prop;
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            var ProxyAccountEntryArray = obj as PROXY_ACCOUNT_ENTRY[];
            if (ProxyAccountEntryArray == null)
            {
                return null;
            }

            string val = null;
            foreach (var pAccEntry in ProxyAccountEntryArray)
            {
                // Only the first non-null entry for SCAN_TO_URCS is used, and later matching
                // entries are ignored. When there is no match the result is null.
                if (pAccEntry != null && pAccEntry.service_type == PROXY_ACCOUNT_SERVICE_TYPE.SCAN_TO_URCS)
                {
                    // The property id decides which field is returned. Any other id returns null
                    // even when a matching entry exists.
                    if (_kmwsprop.Id == KmSoapProperty.DeviceRegProxyUserName)
                    {
                        val = pAccEntry.user_name;
                    }

                    if (_kmwsprop.Id == KmSoapProperty.DeviceRegProxyPassword)
                    {
                        val = pAccEntry.password;
                    }

                    break;
                }
            }

            return val;
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            // The string is passed through unchanged and is not wrapped back into a proxy account
            // entry. Input that is not a string gives null.
            string val = obj as string;
            if (val == null)
            {
                return null;
            }

            return val;
        }
    }
}
