using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using VELRITIX.Utility.DomainModel.Reports.Templates;

namespace VELRITIX.Service.Reports.Services;

/// <summary>
/// Provides a fluent method for creating report request.
/// </summary>
public class ReportTemplateDecorator
{
    /// <summary>
    /// Every method writes into this same instance and returns the decorator, so calls chain and
    /// the caller's template object is changed in place.
    /// </summary>
    private ReportTemplateDbModel _report;

    /// <summary>
    /// Initializing report template.
    /// </summary>
    /// <param name="template">A <see cref="ReportTemplateDbModel"/> representing the report template.</param>
    public ReportTemplateDecorator(ReportTemplateDbModel template) => _report = template;

    /// <summary>
    /// Updating report template.
    /// </summary>
    /// <param name="taskId">A <see cref="int"/> that specifies the task id.</param>
    /// <param name="scheduledTime">A <see cref="long"/> that specifies the task scheduled time.</param>
    /// <returns>Returns a <see cref="ReportTemplateDecorator"/> that represents the report template decorator.</returns>
    public ReportTemplateDecorator ToScheduledTask(int taskId, long scheduledTime)
    {
        // The task id and next report date are set together so the template points at the
        // scheduled task that will produce it.
        _report.TaskId = taskId;
        _report.NextReportDate = scheduledTime;
        return this;
    }

    /// <summary>
    /// Preparing report model for insert.
    /// </summary>
    /// <param name="createBy">A <see cref="string"/> that specifies the creator user.</param>
    /// <returns>Returns a <see cref="ReportTemplateDecorator"/> that represents the report template decorator.</returns>
    public ReportTemplateDecorator ToInsertModel(string createBy)
    {
        // A new template always starts enabled and queued, whatever the incoming model held.
        _report.CreateBy = createBy;
        _report.IsEnabled = true;
        _report.LatestStatus = GenerationStatus.Queued;
        return this;
    }

    /// <summary>
    /// Update template after insert.
    /// </summary>
    /// <param name="templateId">A <see cref="int"/> that indicates the template id.</param>
    /// <returns>Returns a <see cref="ReportTemplateDecorator"/> that represents the report template decorator.</returns>
    public ReportTemplateDecorator AfterInsertModel(int templateId)
    {
        // Call this only after the insert has returned the generated id; until then the model
        // carries whatever id it had before.
        _report.Id = templateId;
        return this;
    }

    /// <summary>
    /// Preparing report model for update.
    /// </summary>
    /// <param name="templateId">A <see cref="int"/> that indicates the template id.</param>
    /// <param name="isEnabled">A <see cref="bool"/> that indicates the status of the template.</param>
    /// <returns>Returns a <see cref="ReportTemplateDecorator"/> that represents the report template decorator.</returns>
    public ReportTemplateDecorator PrepareUpdateModel(int templateId, bool isEnabled)
    {
        // An update sets only the id and enabled flag, leaving creator and status as they are in
        // the model.
        _report.Id = templateId;
        _report.IsEnabled = isEnabled;
        return this;
    }

    /// <summary>
    /// Preparing update model.
    /// </summary>
    /// <param name="updateBy">A <see cref="string"/> that specifies the updator user.</param>
    /// <returns>Returns a <see cref="ReportTemplateDecorator"/> model.</returns>
    public ReportTemplateDecorator ToUpdateModel(string updateBy)
    {
        // This sets only the editor; call it after the other update steps so the record carries
        // who changed it.
        _report.UpdateBy = updateBy;
        return this;
    }
}
