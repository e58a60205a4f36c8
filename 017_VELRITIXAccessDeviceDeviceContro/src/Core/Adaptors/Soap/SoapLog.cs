using System.Xml.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// The short form the encryption and fault code log with: a message without a method name.
    /// </summary>
    internal static class SoapLog
    {
        public static void Write(string description, string xml, SaveOptions saveOptions)
        {
            SoapLogger.LogXml(description, xml, string.Empty, saveOptions);
        }
    }
}
