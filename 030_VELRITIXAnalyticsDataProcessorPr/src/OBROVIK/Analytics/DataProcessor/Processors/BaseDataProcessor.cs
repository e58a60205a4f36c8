using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataProcessor.Processors.Abstract;

namespace OBROVIK.Analytics.DataProcessor.Processors
{
    /// <summary>
    /// Processor of one kind of collected entry: each entry of type
    /// <typeparamref name="TCollectorModel"/> is serialized by the concrete processor and tagged
    /// with this processor's category.
    /// </summary>
    public abstract class BaseDataProcessor<TCollectorModel> : IDataProcessor
        where TCollectorModel : CollectorInfo
    {
        protected BaseDataProcessor(DataModelType dataModelType)
        {
            DataModelType = dataModelType;
        }

        /// <summary>
        /// The category the processed data models are stored under.
        /// </summary>
        public DataModelType DataModelType { get; }

        public IEnumerable<KeyValuePair<DataModelType, string>> Process(DataCollectorInfo dataCollectorInfo)
        {
            if (dataCollectorInfo?.CollectedInformation == null)
            {
                return Enumerable.Empty<KeyValuePair<DataModelType, string>>();
            }

            return dataCollectorInfo.CollectedInformation
                .OfType<TCollectorModel>()
                .Select(model => new KeyValuePair<DataModelType, string>(DataModelType, GetSerializedDataModel(model)))
                .ToList();
        }

        /// <summary>
        /// The data model, as JSON, built from one collected entry.
        /// </summary>
        protected abstract string GetSerializedDataModel(TCollectorModel collectorModel);
    }
}
