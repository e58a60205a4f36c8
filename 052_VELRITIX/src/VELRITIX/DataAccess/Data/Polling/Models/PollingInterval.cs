/*
 * Carries the scheduling details of one polling job: category, priority, interval, schedule time
 * and device ids, each through a plain field-backed property with no checks. PollingConverter
 * fills only category, priority and interval, leaving ScheduleTime at default(DateTime) and
 * DeviceIds null.
 */
using VELRITIX.Utility.DomainModel.Polling.Enum;

namespace VELRITIX.DataAccess.Data.Polling.Models
{
    public class PollingInterval
    {
        private PollingCategory _pollingCategory;
        private DateTime _scheduleTime;
        private int _intervalTime;
        private IEnumerable<string> _deviceIds;
        private PollingPriority _priority;

        public PollingCategory Category
        {
            get { return _pollingCategory; }
            set { _pollingCategory = value; }
        }

        public DateTime ScheduleTime
        {
            get { return _scheduleTime; }
            set { _scheduleTime = value; }
        }

        public int IntervalTime
        {
            get { return _intervalTime; }
            set { _intervalTime = value; }
        }

        public IEnumerable<string> DeviceIds
        {
            get
            {
                return _deviceIds;
            }
            set { _deviceIds = value; }
        }

        public PollingPriority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
    }
}
