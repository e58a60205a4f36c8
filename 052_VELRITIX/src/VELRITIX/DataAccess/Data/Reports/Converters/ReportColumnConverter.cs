/*
 * Maps report grid column values to the database column names held in ReportTableColumn. The
 * search builder in ReportsDbParamsHelper uses the shared Instance for this mapping. The
 * parameterless constructor passes report_name as the default key and value, and false for
 * throwExceptionIfNotFound.
 */
using VELRITIX.DataAccess.Data.Reports.Helpers;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.DataAccess.Data.Reports.Converters
{
	internal sealed class ReportColumnConverter : BaseMapConverter<ReportGridColumn, string>
	{
		internal ReportColumnConverter() : this(ReportGridColumn.report_name, ReportTableColumn.ReportName, false)
		{
		}
		internal ReportColumnConverter(ReportGridColumn defaultKey, string defaultValue, bool throwExceptionIfNotFound) : base(defaultKey, defaultValue, throwExceptionIfNotFound)
		{
		}
		internal static readonly ReportColumnConverter Instance = new ReportColumnConverter();
		protected override void Init()
		{
			// Clearing first keeps a repeated Init from adding the same keys twice.
			Map.Clear();
			Map.Add(ReportGridColumn.report_name, ReportTableColumn.ReportName);
			Map.Add(ReportGridColumn.file_size, ReportTableColumn.FileSize);
			Map.Add(ReportGridColumn.file_format, ReportTableColumn.FileFormat);
			Map.Add(ReportGridColumn.generated_time, ReportTableColumn.GeneratedDate);
			Map.Add(ReportGridColumn.source_type, ReportTableColumn.SourceType);
			// Six grid columns get a mapping here; generated_time is the column behind
			// GeneratedDate.
			Map.Add(ReportGridColumn.source_count, ReportTableColumn.SourceCount);
		}
	}
}
