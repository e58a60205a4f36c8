/*
 * Pairs a SOAP firmware-upgrade result code with a status value, so the two travel together in one
 * value-type struct.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public struct DownloadStatusResult
    {
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE Result;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.STATUS_TYPE Status;
    };
}
