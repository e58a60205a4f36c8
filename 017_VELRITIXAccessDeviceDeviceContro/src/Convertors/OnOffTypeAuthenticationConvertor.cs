/*
 * Converts the authentication-management ON_OFF_TYPE to the strings "On" and "Off" and back. Vo2Ui
 * unboxes the engine value, so the value must be that enum, and it returns null for null or any
 * other enum value. Ui2Vo matches the exact, case-sensitive strings and returns null for anything
 * else, including non-string input.
 */
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal sealed class OnOffTypeAuthenticationConvertor : IPropertyConvertor
    {
        #region Constants

        public const string On = "On";
        public const string Off = "Off";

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
                // For a non-string value, "valueFromUI as string" gives null, which matches no
                // case, so the result stays null; lower-case "on" also stays null.
                switch (valueFromUI as string)
                {
                    case On:
                        result = ON_OFF_TYPE.ON;
                        break;
                    case Off:
                        result = ON_OFF_TYPE.OFF;
                        break;
                }
            }

            return result;
        }

        #endregion
    }
}
