using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// How the certificate controller reaches one device: its id, model and adaptor parameters.
    /// </summary>
    public class CommunicationSettings
    {
        public CommunicationSettings(string deviceId, DeviceAdaptorParams deviceAdaptorParams)
        {
            DeviceId = deviceId;
            // The model the device is based on decides its support; the own model name stands in
            // when no base model is given.
            BasedModelName = deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName;
            UseHttps = deviceAdaptorParams.IsUseSSL;
            AdaptorParams = new AdaptorParams(deviceAdaptorParams);
        }

        public string DeviceId { get; }

        public string BasedModelName { get; }

        /// <summary>
        /// True when the SOAP services are to be reached over HTTPS.
        /// </summary>
        public bool UseHttps { get; }

        public AdaptorParams AdaptorParams { get; }
    }
}
