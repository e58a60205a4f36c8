/*
 * Describes one reason-and-local-day bucket of out-of-service time. The first piece's times come
 * from the constructor, and AddActiveTimeGap adds later pieces of the same bucket. A
 * TimeGapsCalculator collects these pieces, and GetDetails turns them into a whole-hour duration.
 * Equality and hashing use only the local start day and the reason, not the device. This lets a
 * dictionary merge every piece that shares a day and a reason into the first key added.
 */
namespace VELRITIX.Worker.Export.Helpers.Reports.Models
{
    using System;

    using DataAccess.Data.Device.Helpers;

    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.DomainModel.Common;

    using Utility.DomainModel.Reports;
    using Utility.DomainModel.Reports.Enums;
    using Utility.DomainModel.Reports.OutOfOperation;

    internal class DeviceErrorDetailKey
    {
        /// <summary>
        /// Becomes true once any added piece belongs to an unresolved error. The |= in
        /// AddActiveTimeGap never sets it back to false.
        /// </summary>
        private bool                isActiveError;
        /// <summary>
        /// Holds every gap added to this key. GetDetails reads their combined timespan from it.
        /// </summary>
        private TimeGapsCalculator  calculator = new TimeGapsCalculator();

        /// <summary>
        /// The local times are converted to UTC for the first gap. The local start is kept, because
        /// Equals and GetHashCode match on its day.
        /// </summary>
        public DeviceErrorDetailKey(ReportDeviceInfo deviceInfo, GeneralOutOfServiceReason reason, DateTime localStart, DateTime localEnd, bool isActive)
        {
            DeviceInfo       = deviceInfo;
            StartErrorUtc    = localStart.ToUniversalTime();
            EndErrorUtc      = localEnd.ToUniversalTime();
            StartErrorLocal  = localStart;
            EndErrorLocal    = localEnd;
            Reason           = reason;

            AddActiveTimeGap(StartErrorUtc, EndErrorUtc, isActive);
        }

        public ReportDeviceInfo                 DeviceInfo      { get; private set; }
        public DateTime                         StartErrorUtc   { get; private set; }
        public DateTime                         EndErrorUtc     { get; private set; }
        public DateTime                         StartErrorLocal { get; private set; }
        public DateTime                         EndErrorLocal   { get; private set; }
        public GeneralOutOfServiceReason        Reason          { get; private set; }

        public void AddActiveTimeGap(DateTime start, DateTime end, bool isActive)
        {
            calculator.AddTimeGap(new TimeGap(start, end));
            isActiveError |= isActive;
        }

        public OutOfOperationDetails GetDetails()
        {
            OnGoingDuration duration = new OnGoingDuration(calculator.GetTimespan(), isActiveError);

            // The duration comes from OnGoingDuration, built on the combined gaps and the active
            // flag. Math.Round uses banker's rounding, so 2.5 hours becomes 2 and 3.5 hours
            // becomes 4. The reported start is this key's own first UTC start.
            return new OutOfOperationDetails(DeviceInfo, Reason, StartErrorUtc, (int)Math.Round(duration.Duration.TotalHours));
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DeviceErrorDetailKey key))
            {
                return false;
            }

            // The device is ignored here. Two keys match when their local starts fall on the same
            // day and their reasons are equal.
            return DateTimeHelper.IsSameDay(StartErrorLocal, key.StartErrorLocal) && Reason == key.Reason;
        }

        public override int GetHashCode()
        {
            // XORs year, month and day with the reason hash. Keys on the same day with the same
            // reason always collide, as Equals requires.
            return StartErrorLocal.Year ^ StartErrorLocal.Month ^ StartErrorLocal.Day ^ Reason.GetHashCode();
        }
    }
}
