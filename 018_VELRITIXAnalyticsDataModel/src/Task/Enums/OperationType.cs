/*
 * Lists operation kinds as long values counting up from 0, with aliases at the end.
 */
namespace VELRITIX.Analytics.DataModel.Task.Enums
{
    public enum OperationType : long
    {
        UnparsableOperation = 0,
        DeviceDiscovery,
        Polling,
        DeviceSettings,
        AddressBook,
        HyPAS,
        FirmwareUpgrade,
        Restart,
        // Members the callers use.
        Counters,
        Alerts,
        Info,
        Logo,
        Toner,
        Walkup,
        DownloadExecute,
        ZeroConfDownloadExecute,
        ScheduledDownloadExecute,
        AdoptionDiscovery,
        InventoryScan,
        /// <summary>
        /// Each alias shares a number with an earlier member; for example, Discovery equals
        /// DeviceDiscovery, which is 1. ToString on such a value may return either name.
        /// </summary>
        Discovery = DeviceDiscovery,
        Firmware = FirmwareUpgrade,
        None = UnparsableOperation,
    }
}
