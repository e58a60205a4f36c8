/*
 * Pairs a SOAP firmware-upgrade result code with an integer Id in one value-type struct.
 */
namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public struct FirmwareUpdateResult
    {
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE Result;

        public int Id;
    };
}
