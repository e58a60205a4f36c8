/*
 * Reports polling maintenance settings as analytics events under the PollingMaintenance category
 * and Polling action, one event per figure with a label naming it. Six figures are always sent,
 * while each of the four task durations is sent only when it has a value, so one call yields six
 * to ten events; with only the counters and toner durations set, for example, it yields eight.
 * Events are produced lazily as the caller iterates.
 */
using System.Collections.Generic;
using VELRITIX.Analytics.DataModel.Polling;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models.Enums;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Concrete.Polling
{
  /// <summary>
  /// Polling maintenance information data model converter for Google Analytics
  /// </summary>
  /// <seealso cref="BaseDataModelConverter{PollingMaintenanceInformation}" />
  internal class PollingMaintenanceInformationConverter : BaseDataModelConverter<PollingMaintenanceInformation>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PollingMaintenanceInformationConverter"/> class.
    /// </summary>
    public PollingMaintenanceInformationConverter() : base(DataModelType.PollingMaintenance)
    {
    }

    /// <summary>
    /// Converts to event model internally.
    /// </summary>
    /// <param name="dataModel">The data model.</param>
    /// <returns>
    /// Collection of Google Analytics event models
    /// </returns>
    protected override IEnumerable<EventModel> ConvertToEventModelInternal(PollingMaintenanceInformation dataModel)
    {
      // Arguments are positional: category, action, label, then the value taken directly from the
      // model.
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.CountersInterval, dataModel.CountersInterval);
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.AlertsInterval, dataModel.AlertsInterval);
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.TonerInterval, dataModel.TonerInterval);
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.InformationInterval, dataModel.InformationInterval);
      // The two activity-rating figures follow the four intervals and, like them, are sent
      // unconditionally.
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.AverageActivityRating, dataModel.AverageActivityRating);
      yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.AverageActivityRatingDelta, dataModel.AverageActivityRatingDelta);

      // A missing duration is skipped rather than sent as zero, so an absent measurement stays
      // distinct from a measured zero.
      if (dataModel.CountersTaskDuration.HasValue)
        yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.CountersTaskDuration, dataModel.CountersTaskDuration.Value);
      if (dataModel.AlertsTaskDuration.HasValue)
        yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.AlertsTaskDuration, dataModel.AlertsTaskDuration.Value);
      if (dataModel.TonerTaskDuration.HasValue)
        yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.TonerTaskDuration, dataModel.TonerTaskDuration.Value);
      // The order of these checks fixes the order of the duration events, with counters first and
      // information last.
      if (dataModel.InformationTaskDuration.HasValue)
        yield return EventModel.Create(EventCategory.PollingMaintenance, EventAction.Polling, EventLabel.InformationTaskDuration, dataModel.InformationTaskDuration.Value);
    }
  }
}
