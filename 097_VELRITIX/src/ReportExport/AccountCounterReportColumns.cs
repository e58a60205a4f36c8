/*
 * Configures account counter report tables so that the IsColor column is rendered by a boolean
 * formatter that shows one of two label keys instead of a raw true/false value.
 */
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Worker.Export.Helpers.Reports.FormatBuilder.TableFormaters.Abstract;

namespace ReportExport
{
    class AccountCounterReportColumns : BaseTableFormater<VELRITIX.Utility.DomainModel.Reports.AccountCounterReport>
    {
        public AccountCounterReportColumns()
        {
            BooleanFormater b = new BooleanFormater("str_lbl_color", "str_lbl_black");
            
            ColumnFormaters.Add(ReportColumn.IsColor.ToString(), b);
        }
    }
}
