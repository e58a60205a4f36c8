/*
 * Declares the firmware update client's calls, so callers can set the token, address and timeout
 * and start or track an update without depending on FirmwareUpdateService.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// The firmware upgrade web service (FirmwareUpdateService), as its users see it.
    /// </summary>
    public interface IFirmwareUpdateService
    {
        /// <summary>
        /// Must be set before any operation, since the implementation reads its token on every
        /// call.
        /// </summary>
        USERTOKEN_ENTRY UserToken { get; set; }

        string Url { get; set; }

        int Timeout { get; set; }

        start_firmware_updateResponse start_firmware_update(start_firmware_updateRequest start_firmware_updateRequest);

        start_card_reader_firmware_updateResponse start_card_reader_firmware_update(start_card_reader_firmware_updateRequest start_card_reader_firmware_updateRequest);

        get_download_statusResponse get_download_status(get_download_statusRequest get_download_statusRequest);
    }
}
