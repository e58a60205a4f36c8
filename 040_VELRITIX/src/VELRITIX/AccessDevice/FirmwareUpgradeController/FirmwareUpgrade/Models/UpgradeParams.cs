/*
 * Groups the device model, the parsed firmware and the server agent info into one object that the
 * upgrade steps can pass along; all three values are set once in the constructor and are read-only
 * afterwards.
 */
using VELRITIX.Utility.DomainModel.FirmwareUpgrade;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    internal class UpgradeParams
    {
        public UpgradeParams(FirmwareUpgradeModel device, FirmwareController.Firmware firmware, ServerAgentInfo serverAgentInfo)
        {
            Device = device;
            Firmware = firmware;
            ServerAgentInfo = serverAgentInfo;
        }

        public FirmwareUpgradeModel Device { get; }
        public FirmwareController.Firmware Firmware { get; }
        public ServerAgentInfo ServerAgentInfo { get; }
    }
}
