/*
 * Builds the HTML body of notifications for finished certificate-management tasks.
 * BuildNotificationMessage overrides the base controller's hook and hands each operation type to
 * its own builder. Each builder deserializes the task's JSON parameters or result JSON, then fills
 * a preloaded template through TemplateReplace, whose callback maps each placeholder key to text.
 * Keys that a builder handles itself get task-specific values, and every other key goes to the
 * localizer, which is how the templates' fixed labels come out translated. A parse failure is
 * logged and yields an empty string, while an unsupported operation type throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VELRITIX.Utility.DomainModel.CertificateManagement;
using VELRITIX.Utility.DomainModel.CertificateManagement.Enum;
using VELRITIX.Utility.DomainModel.Device.Certificates.Enum;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Notifications.Controllers;
using OBROVIK.Utility.Notifications.Helpers;
using OBROVIK.Utility.Notifications.Models;
using OBROVIK.Utility.Common.Email;

namespace VELRITIX.Service.CertificateManagement.Controllers
{  
    [ApplicationRoute(typeof(CertificateManagementDescriptor))]
    [UnhandledExceptionFilter(typeof(CertificateManegementNotificationController))]
    public class CertificateManegementNotificationController : NotificationController<CertificateManegementNotificationController>
    {
        /// <summary>
        /// These static readonly fields load each template through MessageUtils once, when the type
        /// is initialized, and every message reuses them; the builders only read them.
        /// </summary>
        private static readonly string AssignCertificateTemplateContent = MessageUtils.LoadResource<CertificateManegementNotificationController>("Resources.AssignCertificates.html");
        private static readonly string DeleteCertificateTemplateContent = MessageUtils.LoadResource<CertificateManegementNotificationController>("Resources.DeleteCertificates.html");
        private static readonly string ImportCertificateTemplateContent = MessageUtils.LoadResource<CertificateManegementNotificationController>("Resources.ImportCertificates.html");
        private static readonly string AddScepSettingsTemplateContent = MessageUtils.LoadResource<CertificateManegementNotificationController>("Resources.DeviceScepEnrollment.html");

        public CertificateManegementNotificationController(
            ILogger<CertificateManegementNotificationController> logger) : base(logger)
        {
        }

        /// <summary>
        /// Chooses the builder from the operation type in the task's result; only these four
        /// operation types are handled.
        /// </summary>
        protected override string BuildNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            switch (buildMessageRequest.OperationResult.OperationType)
            {
                case OperationType.AssignCertificate:
                    return BuildAssignCertificateNotificationMessage(buildMessageRequest);

                case OperationType.DeleteCertificate:
                    return BuildDeleteCertificateNotificationMessage(buildMessageRequest);

                case OperationType.ImportCertificate:
                    return BuildImportCertificateNotificationMessage(buildMessageRequest);

                case OperationType.AddScepSettings:
                    return BuildAddScepSettingsNotificationMessage(buildMessageRequest);

                default:
                    // Any other type throws, with the enum name as the message, rather than
                    // producing an empty body.
                    throw new InvalidOperationException(buildMessageRequest.OperationResult.OperationType.ToString());
            }
        }

        /// <summary>
        /// Builds the assign-protocols message from the request parameters string, naming the
        /// target either by certificate subject or by file name.
        /// </summary>
        private string BuildAssignCertificateNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            AssignProtocolsWorkerParams model;
            try
            {
                model = JsonConvert.DeserializeObject<AssignProtocolsWorkerParams>(buildMessageRequest.OperationParameters);
            }
            catch (Exception ex)
            {
                Logger.LogError("Cannot parse AssignProtocolsWorkerParams model: {0}, exception: {1}", buildMessageRequest.OperationParameters, ex);
                // Malformed JSON gives an empty string and no exception; the raw parameters and
                // the exception go to the log.
                return string.Empty;
            }

            string certificateAssignType;
            string value;
            IEnumerable<AssignmentProtocolType> protocols;

            // A subject takes precedence, and the file-name branch runs only when
            // AssignProtocolsForSubject is null. The two type strings are localization keys, not
            // display text.
            if (model.AssignProtocolsForSubject != null)
            {
                certificateAssignType = "MODIFY_TASK_CERTIFICATE_SUBJECT";
                value = model.AssignProtocolsForSubject.Subject;
                protocols = model.AssignProtocolsForSubject.Protocols;
            } 
            else
            {
                certificateAssignType = "MODIFY_TASK_CERTIFICATE_FILE_NAME";
                value = model.AssignProtocolsForFile.FileName;
                protocols = model.AssignProtocolsForFile.Protocols;
            }

            // The lambda closes over the values chosen above and is called once per placeholder
            // key.
            return AssignCertificateTemplateContent.TemplateReplace(key =>
            {
                switch (key)
                {
                    case "TASK_STATUS": return Localizer.Localize(buildMessageRequest.OperationResult.Status.GetResultKey());
                    case "ASSIGN_TYPE": return Localizer.Localize(certificateAssignType);
                    case "VALUE": return value;
                    // Joins each protocol's enum name with a bare comma, so two protocols render
                    // as e.g. "A,B" with no space.
                    case "PROTOCOLS": return string.Join(",", protocols);                    

                    default:
                        // Unrecognized keys are treated as localization keys.
                        return Localizer.Localize(key);
                }
            });
        }

        /// <summary>
        /// Follows the same parse-then-fill steps for a delete task, taking the certificate type
        /// from whichever identity was given.
        /// </summary>
        private string BuildDeleteCertificateNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            DeleteCertificateWorkerParams model;
            try
            {
                model = JsonConvert.DeserializeObject<DeleteCertificateWorkerParams>(buildMessageRequest.OperationParameters);
            }
            catch (Exception ex)
            {
                Logger.LogError("Cannot parse DeleteCertificateWorkerParams model: {0}, exception: {1}", buildMessageRequest.OperationParameters, ex);
                return string.Empty;
            }

            CertificateType certificateType;
            string deletionType;
            string value;
            // As in the assign builder, the subject wins over the file when both are present.
            if (model.CertificateSubject != null)
            {
                certificateType = model.CertificateSubject.Type;
                deletionType = "MODIFY_TASK_CERTIFICATE_SUBJECT";
                value = model.CertificateSubject.Subject;
            }
            else
            {
                certificateType = model.File.Type;
                deletionType = "MODIFY_TASK_CERTIFICATE_FILE_NAME";
                value = model.File.FileName;
            }

            return DeleteCertificateTemplateContent.TemplateReplace(key =>
            {
                switch (key)
                {
                    case "TASK_STATUS": return Localizer.Localize(buildMessageRequest.OperationResult.Status.GetResultKey());
                    // The key is built from the upper-cased enum name, so a value named Root would
                    // map to MAILNOTIFY_TASK_CERTIFICATE_ROOT_TYPE.
                    case "CERTIFICATE_TYPE": return Localizer.Localize($"MAILNOTIFY_TASK_CERTIFICATE_{certificateType.ToString().ToUpper()}_TYPE");
                    case "DELETION_TYPE": return Localizer.Localize(deletionType);
                    case "VALUE": return value;

                    default:
                        return Localizer.Localize(key);
                }
            });
        }

        /// <summary>
        /// Unlike the other builders, this one reads the result JSON, digging out
        /// AdditionalParams.CertInstall and deserializing that into ImportAndAssignResult.
        /// </summary>
        private string BuildImportCertificateNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            // Starting from an empty result means a missing AdditionalParams or CertInstall key
            // falls through to the single-row summary below instead of failing.
            var model = new ImportAndAssignResult();

            try
            {
                var dictionary = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(buildMessageRequest.OperationResult.ResultJson);
                if(dictionary != null && dictionary.ContainsKey("AdditionalParams"))
                {
                    // Each nested value is re-parsed from its text, so it may be a nested object
                    // or a string that holds object JSON. Any other shape throws and is caught
                    // below.
                    var additionalParams = JObject.Parse(dictionary["AdditionalParams"].ToString());
                    if(additionalParams != null && additionalParams.ContainsKey("CertInstall"))
                    {
                        var certImportObject = JObject.Parse(additionalParams["CertInstall"].ToString());
                        if(certImportObject != null)
                        {
                            model = JsonConvert.DeserializeObject<ImportAndAssignResult>(certImportObject.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Cannot parse ImportAndAssignResult model: {0}, exception: {1}", buildMessageRequest.OperationParameters, ex);
                return string.Empty;
            }

            // With no per-file results, a fixed one-row HTML fragment reports only the overall
            // task status.
            if (model.ImportResult == null || !model.ImportResult.Any())
            {
                var importTemplate = "\r\n                <tr style=\"margin-top: 15px;\">\r\n                    <td style=\"margin-left:20px;\">{{MAILNOTIFY_TASK_CERTIFICATE_IMPORT}}</td>\r\n                    <td><b>{{MAILNOTIFY_STATUS}}</b> {{TASK_STATUS}}</td>\r\n                </tr>";
                return importTemplate.TemplateReplace(key =>
                {
                    if (key == "TASK_STATUS")
                    {
                        return Localizer.Localize(buildMessageRequest.OperationResult.Status.GetResultKey());
                    }
                    return Localizer.Localize(key);
                });
            }

            var sb = new StringBuilder();
            // Appends one filled row per imported file, each with that file's own status,
            // certificate type and file name.
            foreach (var importOperationResult in model.ImportResult)
            {
                var localResult = importOperationResult;
                var importResult = ImportCertificateTemplateContent.TemplateReplace(keyToReplace =>
                {
                    switch (keyToReplace)
                    {
                        case "TASK_STATUS":
                            return Localizer.Localize(localResult.Status.GetResultKey());
                        case "CERTIFICATE_TYPE":
                            return Localizer.Localize($"MAILNOTIFY_TASK_CERTIFICATE_{localResult.Type.ToString().ToUpper()}_TYPE");
                        case "FILE_NAME":
                            return localResult.FileName;

                        default:
                            return Localizer.Localize(keyToReplace);
                    }
                });

                sb.AppendLine(importResult);
            }

            // The assign row is added only when the result carries an assign outcome.
            if (model.AssignProtocolsResult != null)
            {
                var assignTemplate = "\r\n                <tr style=\"margin-top: 15px;\">\r\n                    <td style=\"margin-left:20px;\">{{MAILNOTIFY_TASK_CERTIFICATE_ASSIGN}}</td>\r\n                    <td><b>{{MAILNOTIFY_STATUS}}</b> {{TASK_STATUS}}</td>\r\n                </tr>";
                // Only Successful maps to the success label; every other value renders with the
                // warning label rather than a failure.
                var modelStatus = model.AssignProtocolsResult.Value == OperationStatusInfo.Successful ? OperationStatus.Success : OperationStatus.Warning;
                var assignResult = assignTemplate.TemplateReplace(key =>
                {
                    if (key == "TASK_STATUS")
                    {
                        return Localizer.Localize(modelStatus.GetResultKey());
                    }
                    return Localizer.Localize(key);
                });
                sb.AppendLine(assignResult);
            }
            // Rows come out in order: the file rows first, then the optional assign row.
            return sb.ToString();
        }

        /// <summary>
        /// Builds the SCEP-settings message and accepts two shapes of parameters.
        /// </summary>
        private string BuildAddScepSettingsNotificationMessage(BuildMessageRequest buildMessageRequest)
        {
            AddScepSettingsWorkerParams worker;
            try
            {
                // A plain substring test on the JSON text picks the shape. When installSettings
                // appears, the worker parameters sit under the addScepSettingsWorkerParams
                // property of a wrapper object, and a wrapper without that property throws and is
                // logged below. Otherwise the whole string is deserialized as the worker
                // parameters.
                if (buildMessageRequest.OperationParameters.Contains("\"installSettings\":"))
                {
                    worker = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(buildMessageRequest.OperationParameters)["addScepSettingsWorkerParams"].ToObject<AddScepSettingsWorkerParams>();
                }
                else
                {
                    worker = JsonConvert.DeserializeObject<AddScepSettingsWorkerParams>(buildMessageRequest.OperationParameters);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Cannot parse AddScepSettingsWorkerParams model: {0}, exception: {1}", buildMessageRequest.OperationParameters, ex);
                return string.Empty;
            }

            // If deserialization returns null, for example from the JSON literal null, the
            // installation area stays empty instead of throwing.
            var installationArea = string.Empty;
            if (worker != null) {
                installationArea = worker.InstallationArea;
            }

            // Only the status and the installation area are task-specific; all other keys are
            // localized.
            return AddScepSettingsTemplateContent.TemplateReplace(key => key switch
            {
                "TASK_STATUS" => Localizer.Localize(buildMessageRequest.OperationResult.Status.GetResultKey()),
                "INSTALLATION_AREA" => installationArea,
                _ => Localizer.Localize(key),
            });
        }
    }
}
