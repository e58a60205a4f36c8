/*
 * Runs several data processors on the same collector info and returns all their pairs in one list,
 * in processor order. The list is built at once, so every processor runs when Process is called.
 */
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataProcessor.Processors.Abstract;

namespace OBROVIK.Analytics.DataProcessor.Processors
{
    /// <summary>
    /// Processor made of several: the results of each, in the given order.
    /// </summary>
    public class CompositeProcessor : IDataProcessor
    {
        private readonly List<IDataProcessor> _processors;

        public CompositeProcessor(IEnumerable<IDataProcessor> processors)
        {
            if (processors == null)
            {
                throw new ArgumentNullException(nameof(processors));
            }

            _processors = processors.ToList();
        }

        public IEnumerable<KeyValuePair<DataModelType, string>> Process(DataCollectorInfo dataCollectorInfo)
        {
            return _processors.SelectMany(p => p.Process(dataCollectorInfo)).ToList();
        }
    }
}
