/*
 * Turns a collected MsteInformation into a JSON string of an MsteMaintenanceInformation by
 * overriding GetSerializedDataModel from BaseDataProcessor. The same
 * DataModelType.MobileSolutionTemplateExport value is given both in its ProcessorType attribute
 * and to the base constructor.
 */
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataModel.Mste;
using VELRITIX.Analytics.DataProcessor.Processors;
using VELRITIX.DataAccess.Data;
using VELRITIX.Utility.Extensions;
using Newtonsoft.Json;
using OBROVIK.Analytics.DataModel.Attributes;
using OBROVIK.Analytics.DataProcessor.Processors;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.MobileSolutionTemplateExport)]
    class MsteDataProcessor : BaseDataProcessor<MsteInformation>
    {
        public MsteDataProcessor()
            : base(DataModelType.MobileSolutionTemplateExport)
        {
        }

        protected override string GetSerializedDataModel(MsteInformation collectorModel)
        {
            // DownloadedCount is the only value copied, and it is stored in the maintenance
            // model's CountOfDownload property.
            return JsonConvert.SerializeObject(
                            new MsteMaintenanceInformation
                            {
                                CountOfDownload = collectorModel.DownloadedCount
                            });
        }
    }
}
