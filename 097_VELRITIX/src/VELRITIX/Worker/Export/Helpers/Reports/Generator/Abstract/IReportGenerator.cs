/*
 * Contract for turning generation parameters into report bytes, and for giving the file format
 * string for a ReportFileFormat.
 */
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;

namespace VELRITIX.Worker.Export.Helpers.Reports.Generator.Abstract
{
    using VELRITIX.Utility.DomainModel.Reports;

    #region Interface IReportGenerator

    internal interface IReportGenerator
    {
        byte[] GenerateReport(GenerateParameters parameters);
        string GetFileFormat(ReportFileFormat format);
    }

    #endregion
}
