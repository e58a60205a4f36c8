using System;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// Asks the device controller of one device about capabilities the certificate listing depends
    /// on. Each check reads one device property; the reads also fill the controller's property
    /// cache for the calls that follow. A property the device cannot answer counts as absent.
    /// </summary>
    internal static class CommunicationHelper
    {
        private static readonly ILogger<CertificateController> Log = Logger.Create<CertificateController>();

        public static bool CheckXmlVncAttribute(string modelName, AdaptorParams adaptorParams)
        {
            return IsSupported(modelName, adaptorParams, DeviceProps.XML_VNC_ATTRIB);
        }

        public static bool CheckIsMfpWithScanType2(string modelName, AdaptorParams adaptorParams)
        {
            return IsSupported(modelName, adaptorParams, DeviceProps.MFP_SCAN_TYPE);
        }

        public static bool CheckIsOmniMachine(string modelName, AdaptorParams adaptorParams)
        {
            return IsSupported(modelName, adaptorParams, DeviceProps.OMNI_MACHINE);
        }

        public static bool CheckPlatformInfo(string modelName, AdaptorParams adaptorParams)
        {
            return IsSupported(modelName, adaptorParams, DeviceProps.PLATFORM_INFO);
        }

        /// <summary>
        /// True when the property reads without error and is not "NotSupported", as the
        /// controller's own capability probes decide.
        /// </summary>
        private static bool IsSupported(string modelName, AdaptorParams adaptorParams, int propertyId)
        {
            try
            {
                var result = DeviceController.DeviceController.GetController(modelName, adaptorParams).GetProperty(propertyId) as RequestResult;
                return result != null && !result.isError() && result.StringValue != null && !result.StringValue.Equals("NotSupported");
            }
            catch (DeviceControllerTimeoutException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "CommunicationHelper: cannot read property {0}", propertyId);
                return false;
            }
        }
    }
}
