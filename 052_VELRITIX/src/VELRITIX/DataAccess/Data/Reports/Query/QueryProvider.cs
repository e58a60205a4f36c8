/*
 * Defines the SQL text for report templates, generated reports, scheduled-report status and the
 * report kinds as abstract strings. Subclasses supply each string. The concrete properties at the
 * end build the final report queries by filling a shared base template with a join or condition
 * fragment. One fragment selects rows within a time range and the other selects rows by last date.
 * Most of them fill positional {0}/{1} slots with String.Format; the error-total and device-common
 * variants instead swap in the literal token "{{errorCondition}}" with Replace.
 */
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.ErrorReporting.Enums;
using System;
using VELRITIX.Utility.DomainModel.Reports;
using VELRITIX.Utility.DomainModel.Reports.Templates;

namespace VELRITIX.DataAccess.Data.Reports.Query
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        internal abstract string AddTemplate { get; }
        internal abstract string SelectReportTemplateById { get; }
        internal abstract string SelectReportTemplateDevices { get; }
        internal abstract string SelectReportTemplateViews { get; }
        internal abstract string SelectAllReportTemplates { get; }
        /// <summary>
        /// Unlike the property members, these two take the request and a language, so
        /// implementations can build the text for each call.
        /// </summary>
        internal abstract string SelectReportTemplates(GetReportTemplatesRequest request, string lang);
        internal abstract string SelectTemplatesCount(GetReportTemplatesRequest request, string lang);
        internal abstract string SelectTemplateTask { get; }
        internal abstract string SelectReportTemplateProperties { get; }
        internal abstract string DeleteTemplates { get; }
        internal abstract string UpdateTemplate { get; }
        internal abstract string DeleteTargets { get; }
        internal abstract string SelectTemplatesTasks { get; }
        internal abstract string SelectTemplatesTasksWithNullableTaskId { get; }
        internal abstract string EnableTemplates { get; }
        internal abstract string UpdateTemplateStatus { get; }
        internal abstract string UpdateResubmitTemplate { get; }
        internal abstract string SelectReportTemplateDetailsById { get; }        
        internal abstract string SelectTemplateEmailRecipients { get; }
        internal abstract string InsertTemplateEmailRecipient { get; }
        internal abstract string DeleteTemplateEmailRecipients { get; }

        /// <summary>
        /// Takes a prepared WHERE expression as well as the request; SelectReportCount has the same
        /// inputs, so its filter can stay in step with this one.
        /// </summary>
        internal abstract string SelectReports(GetReportRequest request, string whereExpression, string lang);
        internal abstract string SelectReportsCount { get; }
        internal abstract string SelectReportCount(GetReportRequest request, string whereExpression, string lang);
        internal abstract string GetReports { get;  }
        internal abstract string GetReportDetails { get; }
        internal abstract string ChangeReportPriority { get; }
        internal abstract string AddReportDetails { get; }
        internal abstract string DeleteReports { get; }
        internal abstract string GetReportsUniqueFileIds { get; }
        internal abstract string DeleteReportsInFileStorage { get; }

        internal abstract string SelectEnabledScheduledReportStatus {get;}

        /// <summary>
        /// GetCountersReport and GetCountersReportLastDate run this through String.Format with one
        /// argument. It must therefore hold a {0} slot and no higher index, and any literal braces
        /// must be doubled.
        /// </summary>
        internal abstract string GetCountersReportTemplate { get; }
        internal abstract string GetCountersReportTimeJoin { get; }
        internal abstract string GetCountersReportLastDateJoin { get; }        
        
        /// <summary>
        /// Formatted with two arguments: {0} takes the counters join and {1} takes the toners join.
        /// </summary>
        internal abstract string GetDevicePropertiesReportTemplate { get; }        
        internal abstract string GetTonersReportTimeJoin { get; }
        internal abstract string GetTonersReportLastDateJoin { get; }

        /// <summary>
        /// Used unchanged by GetDeviceCommonReport. GetDeviceCommonReportLastDate instead passes it
        /// through Replace, not String.Format, so "{{errorCondition}}" is matched exactly as
        /// written rather than read as escaped braces.
        /// </summary>
        internal abstract string GetDeviceCommonReportTemplate { get; }
        
        internal abstract string GetErrorTotalsReportTemplate { get; }
        internal abstract string GetErrorTotalsReportLastDateCondition { get; }

        /// <summary>
        /// Needs one {0} slot, filled with either the any-condition or the last-date condition.
        /// </summary>
        internal abstract string GetTonerReportTemplate { get; }        
        internal abstract string GetTonerPredictionReportLastDateCondition { get; }
        internal abstract string GetTonerPredictionReportAnyCondition { get; }

        internal abstract string GetDeviceAlerts { get; }

        internal abstract string InsertTemplateDevicesQuery { get; }
        internal abstract string InsertTemplateViewsQuery { get; }
        internal abstract string UpdateReportTemplateName { get; }
        internal abstract string SelectTemplateNames { get; }
        internal abstract string SelectReportDeviceInfo { get; }
        internal abstract string SelectDeviceColorCapability { get; }

        internal abstract string SelectCustomReportTemplates { get; }
        internal abstract string SelectCustomReportTemplate { get; }
        internal abstract string InsertCustomReportTemplate { get; }
        internal abstract string UpdateCustomReportTemplate { get; }
        internal abstract string DeleteCustomReportTemplates { get; }
        internal abstract string SelectCustomReportTemplatesNumber { get; }
        internal abstract string SelectCustomReportTemplatesNumberByName { get; }
        internal abstract string SelectTemplatesIdByCustomTemplate { get; }

        internal string GetCountersReport
        {
            get
            {
                // Counters report and its last-date variant share one template and differ only in
                // the join put into {0}.
                return String.Format(GetCountersReportTemplate, GetCountersReportTimeJoin);
            }
        }

        internal string GetCountersReportLastDate
        {
            get
            {
                return String.Format(GetCountersReportTemplate, GetCountersReportLastDateJoin);
            }
        }

        internal string GetDevicePropertiesReport
        {
            get
            {
                // Argument order matters: the counters join fills {0} and the toners join fills
                // {1}, in both this and the last-date variant.
                return String.Format(GetDevicePropertiesReportTemplate, GetCountersReportTimeJoin, GetTonersReportTimeJoin);
            }
        }

        internal string GetDevicePropertiesReportLastDate
        {
            get
            {
                return String.Format(GetDevicePropertiesReportTemplate, GetCountersReportLastDateJoin, GetTonersReportLastDateJoin);
            }
        }

        internal string GetDeviceCommonReport
        {
            get
            {
                return GetDeviceCommonReportTemplate;
            }
        }

        internal string GetDeviceCommonReportLastDate
        {
            get
            {
                // Replace is literal and affects every occurrence; if the token is absent the
                // template comes back unchanged.
                return GetDeviceCommonReportTemplate.Replace("{{errorCondition}}", GetErrorTotalsReportLastDateCondition);
            }
        }
        
        internal string GetErrorTotalsReport
        {
            get
            {
                // Returned as is, with no condition substituted.
                return GetErrorTotalsReportTemplate;
            }
        }

        internal string GetErrorTotalsReportLastDate
        {
            get
            {
                return GetErrorTotalsReportTemplate.Replace("{{errorCondition}}", GetErrorTotalsReportLastDateCondition);
            }
        }
                
        internal string GetTonerReport
        {
            get
            {
                // The toner report uses the any-condition; GetTonerReportLastDate puts the
                // last-date condition into the same slot.
                return String.Format(GetTonerReportTemplate, GetTonerPredictionReportAnyCondition);
            }
        }

        internal string GetTonerReportLastDate
        {
            get
            {
                return String.Format(GetTonerReportTemplate, GetTonerPredictionReportLastDateCondition);
            }
        }    
    }
}
