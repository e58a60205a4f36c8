/*
 * Contract for report builders: callers add one or more typed entry tables, optionally with a
 * total row, then call CreateReport to get the finished report bytes.
 */
using VELRITIX.Worker.Export.Helpers.Reports.Models;
using VELRITIX.Worker.Export.Helpers.Reports.Models.TotalRow;
using OBROVIK.Utility.Common.ImportExport.Enums;
using OBROVIK.Utility.Common.ImportExport.Models;
using System.Collections.Generic;

namespace VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.Abstract
{
    internal interface IFormatCreator
    {
        void AddEntries<T>(IEnumerable<T> entries);

        void AddEntries<T>(IEnumerable<T> entries, TotalRow rowEntry);

        byte[] CreateReport(FormatColumnParameters formatParameters);

        byte[] CreateReport(ReportData report);
    }
}
