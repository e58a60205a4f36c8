using System;

namespace OBROVIK.Analytics.DataSender.Senders
{
    /// <summary>
    /// One bit per data sender. The bits are stored in the affinity mask of each stored data model
    /// to mark the senders that have already sent it, so the values must not change.
    /// </summary>
    [Flags]
    public enum SenderAffinityMask : long
    {
        None = 0,
        GoogleAnalytics = 1
    }
}
