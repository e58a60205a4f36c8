/*
 * Converts the device-settings ON_OFF_TYPE to the strings "On" and "Off" and back. Vo2Ui logs an
 * error when the engine value's text is not a name or number of that enum, then unboxes the value,
 * so the value must still be of that enum type. Null or an unmatched enum value gives null. Ui2Vo
 * accepts either string in any letter case.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal sealed class OnOffTypeConvertor : IPropertyConvertor
    {
        #region Constants

        public const string On = "On";
        public const string Off = "Off";

        private static readonly ILogger<OnOffTypeConvertor> _log = OBROVIK.Utility.Common.Log.Logger.Create<OnOffTypeConvertor>();

        #endregion

        #region IPropertyConvertor Interface
        
        public void Initialize(List<XmlNode> convertorDataNodes, KmwsDeviceController.KmwsProperty property)
        {
        }

        public object Vo2Ui(object valueFromEngine)
        {
            object result = null;

            if (valueFromEngine != null)
            {
                // The parsed value is discarded: the check only decides whether to log, and the
                // conversion below runs either way.
                if (!System.Enum.TryParse<ON_OFF_TYPE>(valueFromEngine.ToString(), out _))
                {
                    _log.LogError("Vo2Ui cannot convert to OnOffType={0}", valueFromEngine);
                }
                
                ON_OFF_TYPE value = (ON_OFF_TYPE)valueFromEngine;
                switch (value)
                {
                    case ON_OFF_TYPE.OFF:
                        result = Off;
                        break;
                    case ON_OFF_TYPE.ON:
                        result = On;
                        break;
                }
            }

            return result;
        }

        public object Ui2Vo(object valueFromUI)
        {
            object result = null;
            
            if (valueFromUI != null)
            {
                string uiString = valueFromUI as string;
                // OrdinalIgnoreCase accepts "on", "ON" or "On"; a non-string value gives a null
                // uiString, which matches neither branch and returns null.
                if (On.Equals(uiString, StringComparison.OrdinalIgnoreCase))
                {
                    result = ON_OFF_TYPE.ON;
                }
                else if (Off.Equals(uiString, StringComparison.OrdinalIgnoreCase))
                {
                    result = ON_OFF_TYPE.OFF;
                }
            }

            return result;
        }

        #endregion
    }
}
