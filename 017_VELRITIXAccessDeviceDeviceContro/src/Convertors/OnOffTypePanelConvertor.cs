/*
 * Converts the panel-settings ON_OFF_TYPE to the strings "On" and "Off" and back, the same way as
 * the other ON_OFF_TYPE convertors but with this namespace's enum. Vo2Ui returns null for null or
 * for an enum value other than ON and OFF, and its unboxing requires that enum type.
 */
using System.Collections.Generic;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal sealed class OnOffTypePanelConvertor : IPropertyConvertor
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
                // Matching is exact and case-sensitive: "Off" gives OFF, while "off", any other
                // text or a non-string value leaves the result null.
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
