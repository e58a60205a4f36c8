/*
 * Turns null into an empty string in both directions and returns any other value, string or not,
 * unchanged, so neither side receives null from it; Initialize ignores its configuration.
 */
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class NullToEmptyStringConvertor : IPropertyConvertor
    {
        #region IPropertyConvertor Interface

        public void Initialize(List<XmlNode> convertorDataNodes, KmwsDeviceController.KmwsProperty property)
        {
        }

        public object Vo2Ui(object valueFromEngine)
        {
            return valueFromEngine ?? "";
        }

        public object Ui2Vo(object valueFromUI)
        {
            return valueFromUI ?? "";
        }

        #endregion
    }
}
