using VELRITIX.Utility.DomainModel.Device;

namespace DeviceQueries2
{
    /// <summary>
    /// Decides whether a device's toner levels changed against the row stored for today. The
    /// stored row is read by DeviceConverter.ReadTonerLevelsRecord into ThresholdSettings, whose
    /// fields hold the nine toner level columns; two missing levels count as equal. Like
    /// TonersComparer, a null on either side gives false.
    /// </summary>
    internal static class TonersChangeDetector
    {
        internal static bool AreTonerLevelsEqual(Toners toners, ThresholdSettings stored)
        {
            return toners != null && stored != null
                && toners.Black == stored.WarningThreshold
                && toners.Magenta == stored.MinimumValue
                && toners.Cyan == stored.RetryCount
                && toners.Yellow == stored.IntervalMinutes
                && toners.Black2 == stored.CriticalThreshold
                && toners.Magenta2 == stored.MaximumValue
                && toners.Cyan2 == stored.TimeoutSeconds
                && toners.Yellow2 == stored.ExpirationDays
                && toners.Waste == stored.LimitCount;
        }
    }
}
