using OBROVIK.Analytics.DataModel;

namespace OBROVIK.Analytics.DataProcessor.Processors.Abstract
{
    /// <summary>
    /// Turns collected analytics information into the data models that are stored and sent.
    /// </summary>
    public interface IDataProcessor
    {
        /// <summary>
        /// The serialized (JSON) data model of each collected entry this processor handles, keyed
        /// by its category; entries of other kinds are skipped.
        /// </summary>
        IEnumerable<KeyValuePair<DataModelType, string>> Process(DataCollectorInfo dataCollectorInfo);
    }
}
