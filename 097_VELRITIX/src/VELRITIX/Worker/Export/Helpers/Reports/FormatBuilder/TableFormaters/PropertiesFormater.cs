/*
 * Table formatter for the properties report that registers no column formatters of its own, so the
 * base table formatter writes every column.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.OutOfOperation;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.ColumnFormater;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters
{
    /// <summary>
    /// Device properties report table: the base formatting of every column.
    /// </summary>
    internal class PropertiesFormater : BaseTableFormater<PropertiesReport>
    {
        /// <summary>
        /// Registers no column formatters. A ColumnFormaters entry added here, as the
        /// out-of-operation formatter does, would give a column custom output.
        /// </summary>
        public PropertiesFormater()
        {
        }
    }
}
