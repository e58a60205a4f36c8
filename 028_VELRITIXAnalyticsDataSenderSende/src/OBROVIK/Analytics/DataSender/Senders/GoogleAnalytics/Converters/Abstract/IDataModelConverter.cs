using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;

namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract
{
    /// <summary>
    /// Turns a stored (JSON) analytics data model into Google Analytics events.
    /// </summary>
    public interface IDataModelConverter
    {
        /// <summary>
        /// Whether this converter reads data models of the given category.
        /// </summary>
        bool CanConvert(DataModelType dataModelType);

        /// <summary>
        /// The events of one stored data model; none when the category is not handled here or
        /// the data is empty.
        /// </summary>
        IEnumerable<EventModel> ConvertToEventModel(DataModelType dataModelType, string serializedDataModel);
    }
}
