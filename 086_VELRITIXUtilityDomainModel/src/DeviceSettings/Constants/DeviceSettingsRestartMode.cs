namespace VELRITIX.Utility.DomainModel.DeviceSettings.Constants
{
    /// <summary>
    /// What a device needs after settings were written, in rising order: nothing, a network restart,
    /// a device restart, a factory reset. The callers use several names for the same need; those are
    /// aliases of the same values. No stored data fixes the numbers; they were chosen in sequence.
    /// </summary>
    public enum DeviceSettingsRestartMode
    {
        NONE = 0,
        NETWORK = 1,
        DEVICE = 2,
        FactoryReset = 3,
        None = NONE,
        NoRestart = NONE,
        Network = NETWORK,
        NetworkRestart = NETWORK,
        RestartNetwork = NETWORK,
        DeviceRestart = DEVICE,
        RestartDevice = DEVICE,
        NormalRestart = DEVICE
    }
}
