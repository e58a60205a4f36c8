using VELRITIX.Utility.DomainModel.DeviceList.Enums;

namespace VELRITIX.Worker.Export.Helpers.ReportUtil
{
    /// <summary>
    /// Gives the file extension (without the dot) of an export format.
    /// </summary>
    public static class ExportFormatConverter
    {
        public static string GetValue(ExportFormat exportFormat)
        {
            return exportFormat == ExportFormat.XML ? "xml" : "csv";
        }
    }
}
