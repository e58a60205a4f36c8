/*
 * Carries polling settings and timings: four polling intervals, an activity rating with its delta,
 * and four optional task durations.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Analytics.DataModel.Polling
{
    [DataContract(Name = "pollingMaintenanceInformation")]
    public class PollingMaintenanceInformation
    {
        [DataMember(Name = "countersInterval")]
        public long CountersInterval { get; set; }

        [DataMember(Name = "alertsInterval")]
        public long AlertsInterval { get; set; }

        [DataMember(Name = "tonerInterval")]
        public long TonerInterval { get; set; }

        [DataMember(Name = "informationInterval")]
        public long InformationInterval { get; set; }

        /// <summary>
        /// The wire name comes from the attribute, averageActivityRaiting, not from the property
        /// name. Readers match on that Name, so changing the property name is harmless and changing
        /// the Name is not.
        /// </summary>
        [DataMember(Name = "averageActivityRaiting")]
        public long AverageActivityRating { get; set; }

        [DataMember(Name = "averageActivityRaitingDelta")]
        public long AverageActivityRatingDelta { get; set; }

        /// <summary>
        /// The durations are nullable, so a task with no measured duration stays null instead of
        /// reading as 0. The intervals above default to 0.
        /// </summary>
        [DataMember(Name = "countersDuration")]
        public long? CountersTaskDuration { get; set; }

        [DataMember(Name = "alertsDuration")]
        public long? AlertsTaskDuration { get; set; }

        [DataMember(Name = "tonerDuration")]
        public long? TonerTaskDuration { get; set; }

        [DataMember(Name = "informationDuration")]
        public long? InformationTaskDuration { get; set; }
    }
}
