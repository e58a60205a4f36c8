namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Columns of the weekly (energy saving) timer grid; the ids are those the weekly timer grid
    /// extractor fills.
    /// </summary>
    public static class EnergySavingTimerItemIds
    {
        public const int EnergySavingTimer = 30000;
        public const int EnergySavingTimerOff = 30001;
        public const int TimerOffTimeInStdSettingsPanel = 30002;
        public const int EnergySavingTimerOn = 30003;
        public const int TimerOnTimeInStdSettingsPanel = 30004;
    }
}
