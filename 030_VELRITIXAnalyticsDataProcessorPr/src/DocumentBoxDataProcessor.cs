/*
 * Serializes collected document box data into a JSON maintenance record for the
 * DocumentBoxMaitenance type, with the usage count and each preference as its integer value.
 */
using System.Linq;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataModel.DocumentBox;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.DocumentBoxMaitenance)]
    internal class DocumentBoxDataProcessor : BaseDataProcessor<DocumentBoxInformation>
    {
        public DocumentBoxDataProcessor() : base(DataModelType.DocumentBoxMaitenance)
        {
        }

        protected override string GetSerializedDataModel(DocumentBoxInformation collectorModel)
        {
            // Unlike the sibling processors, this one has no zero-usage branch, so the usage count
            // and preferences are always copied.
            return JsonConvert.SerializeObject(new DocumentBoxMaitenanceInformation
            {
                DocumentBoxUsedCount = collectorModel.DocumentBoxUsedCount,
                Preferences = collectorModel.Preferences.Select(pref => (int)(pref)).ToList()
                       
            });
        }
    }
}
