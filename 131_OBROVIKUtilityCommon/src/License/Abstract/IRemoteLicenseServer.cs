using VELRITIX.Utility.DomainModel.LicenseServer;

namespace OBROVIK.Utility.Common.License.Abstract
{
    /// <summary>
    /// The remote licence server that turns product IDs into licence keys for a device.
    /// </summary>
    public interface IRemoteLicenseServer
    {
        /// <summary>
        /// Reads what the product ID was bought for (its function code).
        /// </summary>
        GetInformationModel GetProductInformation(string productId);

        /// <summary>
        /// Issues the licence key of the product ID for the device with the serial number.
        /// </summary>
        LicenseInformationModel IssueLicenseKey(string serialNumber, string productId);
    }
}
