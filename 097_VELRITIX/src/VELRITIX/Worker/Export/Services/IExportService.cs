/*
 * Service contract for exports: exporting a view, generating a report from a template ID, setting
 * that template's GenerationStatus, and exporting device lists with chosen columns.
 */
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.Reports.Templates.Enums;
using OBROVIK.Worker.Base.Models;


namespace VELRITIX.Worker.Export.Services
{
    public interface IExportService
    {
        OperationExecutionResult ExportView(ExportViewParams exportViewParams);

        OperationExecutionResult GenerateReport(int templateId, string createdBy, string clientLocale);

        /// <summary>
        /// Returns nothing, unlike the other members, which all report an OperationExecutionResult.
        /// </summary>
        void UpdateTemplateStatus(int templateId, GenerationStatus status);

        OperationExecutionResult ExportDevicesWithColumnsView(ExportDevicesWithColumns parameters, IEnumerable<string> deviceIds);
    }
}
