using System;

namespace VELRITIX.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade
{
    /// <summary>
    /// Progress of the upgrade of one device: the device ID, the percentage done and the progress
    /// message.
    /// </summary>
    public class UpgradeEventArgs : EventArgs
    {
        public UpgradeEventArgs(string id, int percentage, string message)
        {
            ID = id;
            Percentage = percentage;
            Message = message;
        }

        public string ID { get; }

        public int Percentage { get; }

        public string Message { get; }
    }
}
