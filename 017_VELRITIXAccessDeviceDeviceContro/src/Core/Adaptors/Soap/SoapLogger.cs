using System.Xml.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// Writes SOAP messages to the debug log, formatted as the save options say and with their
    /// content protected (LogProtector) so no credentials reach the log.
    /// </summary>
    public sealed class SoapLogger
    {
        private static readonly ILogger<SoapLogger> Log = Logger.Create<SoapLogger>();

        private SoapLogger()
        {
        }

        public static void LogXml(string description, string xml, string methodName, SaveOptions saveOptions)
        {
            if (!Log.IsEnabled(LogLevel.Debug) || xml == null)
            {
                return;
            }

            string text = xml;
            try
            {
                text = XElement.Parse(xml).ToString(saveOptions);
            }
            catch (System.Xml.XmlException)
            {
                // Not well-formed (a part of a multipart message): logged as it came.
            }

            Log.LogDebug("{0} {1}: {2}", description, methodName, LogProtector.Protect(text));
        }
    }
}
