/*
 * Combines several data model converters into one. A type counts as convertible when any inner
 * converter accepts it, and conversion joins the events of every accepting converter in list
 * order.
 */
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;

namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters
{
    /// <summary>
    /// Converter made of several: a data model is converted by every converter of its category.
    /// </summary>
    public class CompositeDataModelConverter : IDataModelConverter
    {
        private readonly List<IDataModelConverter> _converters;

        public CompositeDataModelConverter(IEnumerable<IDataModelConverter> converters)
        {
            if (converters == null)
            {
                throw new ArgumentNullException(nameof(converters));
            }

            // The converters are copied into a list once, so later changes to the given sequence
            // have no effect; an empty list accepts no type.
            _converters = converters.ToList();
        }

        public bool CanConvert(DataModelType dataModelType)
        {
            return _converters.Any(c => c.CanConvert(dataModelType));
        }

        public IEnumerable<EventModel> ConvertToEventModel(DataModelType dataModelType, string serializedDataModel)
        {
            return _converters.Where(c => c.CanConvert(dataModelType))
                .SelectMany(c => c.ConvertToEventModel(dataModelType, serializedDataModel))
                .ToList();
        }
    }
}
