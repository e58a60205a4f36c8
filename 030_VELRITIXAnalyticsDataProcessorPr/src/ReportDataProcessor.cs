/*
 * Serializes collected report data into a JSON maintenance record for the ReportsMaintenance type.
 * It copies the generated count and turns the selected file formats and templates into lists of
 * strings.
 */
using System.Linq;
using OBROVIK.Analytics.DataProcessor.Processors;
using OBROVIK.Analytics.DataModel.Attributes;
using Newtonsoft.Json;
using VELRITIX.Analytics.DataCollector.Models;
using VELRITIX.Analytics.DataModel.Reports;
using OBROVIK.Analytics.DataModel;

namespace VELRITIX.Analytics.DataProcessor.Processors.Concrete_Processors
{
    [ProcessorType(DataModelType.ReportsMaintenance)]
    internal class ReportDataProcessor : BaseDataProcessor<ReportNotification>
    {
        public ReportDataProcessor() : base(DataModelType.ReportsMaintenance)
        {
        }

        protected override string GetSerializedDataModel(ReportNotification collectorModel)
        {
            // Each format and template is written as its ToString text, so the JSON holds names or
            // text rather than the original values.
            return JsonConvert.SerializeObject(new ReportsMaitenanceInformation
            {
                ReportGeneratedCount = collectorModel.ReportGeneratedCount,
                FileFormatSelected = collectorModel.FileFormatSelected.Select(ff => ff.ToString()).ToList(),
                SelectedTemplates = collectorModel.SelectedTemplates.Select(st => st.ToString()).ToList()
            });
        }
    }
}
