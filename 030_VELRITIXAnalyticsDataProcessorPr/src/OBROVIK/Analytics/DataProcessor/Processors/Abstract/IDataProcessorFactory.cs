using OBROVIK.Analytics.DataModel;

namespace OBROVIK.Analytics.DataProcessor.Processors.Abstract
{
    /// <summary>
    /// Finds the data processors of the requested categories.
    /// </summary>
    public interface IDataProcessorFactory
    {
        /// <summary>
        /// One processor handling all the given categories.
        /// </summary>
        IDataProcessor GetProcessor(IEnumerable<DataModelType> modelTypes);
    }
}
