using System.Reflection;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// Class that houses the DeviceProperty Id
    /// </summary>
    public partial class DeviceProperty
    {
        private static DeviceProperty _deviceProperty;

        /// <summary>
        /// Get Property Id using property name.
        /// </summary>
        /// <param name="propName">Name of property</param>
        /// <returns>Property ID (int)</returns>
        public static int GetPropertyId(string propName)
        {
            if (_deviceProperty == null)
            {
                _deviceProperty = new DeviceProperty();
            }
            // Fields looked up here must be public static or const ints: the FieldInfo itself is
            // passed as the target, and only static fields ignore it. An unknown name makes
            // GetField return null, so the next line throws.
            FieldInfo fieldInfos = _deviceProperty.GetType().GetTypeInfo().GetField(propName);
            return (int)fieldInfos.GetValue(fieldInfos);
        }

        /// <summary>
        /// Get Property name using Property Id
        /// </summary>
        /// <param name="propId">Property Id (int)</param>
        /// <returns>Property name (string)</returns>
        public static string GetPropertyName(int propId)
        {
            if (_deviceProperty == null)
            {
                _deviceProperty = new DeviceProperty();
            }
            // The private _deviceProperty is not public, so it never appears in this list. The
            // first field holding propId is returned, or null when none does.
            FieldInfo[] fi = _deviceProperty.GetType().GetTypeInfo().GetFields();

            for (int i = 0; i < fi.Length; i++)
            {
                if ((int)fi[i].GetValue(fi[i]) == propId)
                {
                    return fi[i].Name;
                }
            }
            return null;
        }
    }
}
