/*
 * Reads a device value as an int by parsing its text form, and passes UI values back unchanged.
 */
using System.Collections.Generic;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class ToIntConvertor : IPropertyConvertor
    {
        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        { }

        public object Vo2Ui(object vo)
        {
            int value;
            if (vo == null)
            {
                return null;
            }
            try
            {
                // Example: "42" or the number 42 give 42; "4.2", "" or a value beyond the int
                // range throw, and null is returned instead.
                value = int.Parse(vo.ToString());
            }
            catch
            {
                return null;
            }
            return value;
        }

        public object Ui2Vo(object ui)
        {
            return ui;
        }
    }
}
