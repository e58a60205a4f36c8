/*
 * Column formatter that writes agent information as its IP address and anything else as its text.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using VELRITIX.Utility.DomainModel.Device;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.ColumnFormater
{
    /// <summary>
    /// Writes a device's agent information as its IP address.
    /// </summary>
    internal class DeviceAgentFormater : IColumnFormater
    {
        public string FormatValue(FormatColumnParameters parameters, object value)
        {
            if (value is DeviceAgentInformation agentInformation)
            {
                // A missing IP address gives an empty cell.
                return agentInformation.IpAddress ?? string.Empty;
            }

            // Other values are written with ToString. A null value gives an empty string, never
            // null.
            return value?.ToString() ?? string.Empty;
        }
    }
}
