using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// An array list to string array convertor.
    /// </summary>
    internal class ArrayListToStringArrayConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Initializes convertors from the kmws xml.
        /// </summary>
        /// <param name="propertiesList">A list of Kmw xml nodes.</param>
        /// <param name="kmwsProperty"></param>
        public void Initialize(List<XmlNode> propertiesList, KmwsProperty kmwsProperty)
        {
        }

        /// <summary>
        /// Vo2Ui - property conversion.
        /// </summary>
        /// <param name="vo">Value object.</param>
        /// <returns>An object.</returns>
        public object Vo2Ui(object vo)
        {
            // Values from the device are already in the form the UI uses, so they pass through
            // unchanged.
            return vo;
        }

        /// <summary>
        /// Ui2Vo - property conversion.
        /// </summary>
        /// <param name="ui">User interface.</param>
        /// <returns>An object.</returns>
        public object Ui2Vo(object ui)
        {
            // A non-enumerable input gives null; an empty one gives an empty string array.
            var enumerable = ui as IEnumerable;
            if (enumerable == null)
            {
                return null;
            }

            var stringArray = new List<string>();
            // Each item is cast to string, so a non-string element throws an InvalidCastException
            // to the caller, since there is no catch here.
            foreach (string item in enumerable)
            {
                stringArray.Add(item);
            }

            return stringArray.ToArray();
        }
    }
}
