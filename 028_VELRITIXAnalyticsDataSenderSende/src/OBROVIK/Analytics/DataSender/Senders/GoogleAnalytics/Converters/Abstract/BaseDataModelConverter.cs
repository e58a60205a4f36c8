using Newtonsoft.Json;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;

namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract
{
    /// <summary>
    /// Converter of one category: reads the stored JSON as <typeparamref name="TDataModel"/> and
    /// leaves the events to the concrete converter.
    /// </summary>
    public abstract class BaseDataModelConverter<TDataModel> : IDataModelConverter
        where TDataModel : class
    {
        private readonly DataModelType _dataModelType;

        protected BaseDataModelConverter(DataModelType dataModelType)
        {
            _dataModelType = dataModelType;
        }

        public bool CanConvert(DataModelType dataModelType)
        {
            return dataModelType == _dataModelType;
        }

        public IEnumerable<EventModel> ConvertToEventModel(DataModelType dataModelType, string serializedDataModel)
        {
            if (!CanConvert(dataModelType) || string.IsNullOrWhiteSpace(serializedDataModel))
            {
                return Enumerable.Empty<EventModel>();
            }

            TDataModel dataModel = JsonConvert.DeserializeObject<TDataModel>(serializedDataModel);
            if (dataModel == null)
            {
                return Enumerable.Empty<EventModel>();
            }

            // Materialized here so a faulty model fails now, not while the events are being sent.
            return ConvertToEventModelInternal(dataModel).ToList();
        }

        /// <summary>
        /// The events of one data model of this converter's category.
        /// </summary>
        protected abstract IEnumerable<EventModel> ConvertToEventModelInternal(TDataModel dataModel);
    }
}
