/*
 * Counts persistent DocumentBox-type tasks whose JSON definition holds any address-book,
 * device-user or document-box import, export or merge operation. It also gathers the merging
 * options of each counted task's first document-box merge operation. The task definition is
 * deserialized to ScheduleTaskRequest, and that operation's Parameters JSON is deserialized again
 * to DocumentBoxConfigurationInfo. The result is appended to model.CollectedInformation, so model
 * must be non-null despite its null default.
 */
using System;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Analytics.DataCollector.Abstract;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.AddressBook;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Service;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;

namespace VELRITIX.Analytics.DataCollector.DocumentBox
{
    public class DocumentBoxInfoCollector : IAnalyticsDataCollector
    {
        #region public Region
        /// <summary>
        /// Implementation to collect DocumentBox Information
        /// </summary>
        /// <param name="FromTime">Start time </param>
        /// <param name="model">Model where the collected information to be added. This is final information when previous collectors exists</param>
        /// <returns>Updated model</returns>
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var dataCollector = IoC.Instance().Get<IDataCollector>();
            var documentBoxInformation = new DocumentBoxInformation();
            // Preferences starts empty, so a run with no matching tasks reports an empty list
            // rather than null.
            documentBoxInformation.Preferences = new List<MergingOptions>();
            // Only the TaskType is filtered here; whether a task counts is decided later from the
            // operations inside its definition.
            var tasksListResult = dataCollector.GetAllPersistentTasks().Where(tsk => tsk.TaskType == TaskType.DocumentBox);
            int documentBoxCount = 0;
            foreach (var task in tasksListResult)
            {
                var taskDefnition = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                // A definition that deserializes to null skips the task without counting it.
                if ((taskDefnition != null))
                {
                    // Nine operation types qualify, and one of them present is enough for the task
                    // to count.
                    var operations = taskDefnition.Operations.Where(operation =>
                   operation.Type == OperationType.ApplyDocumentBoxMergingPreference ||
                   operation.Type == OperationType.ExportAddressBook ||
                   operation.Type == OperationType.ImportAddressBook ||
                   operation.Type == OperationType.ApplyDeviceUsersMergingPreference   ||
                   operation.Type == OperationType.ExportDeviceUsers ||
                   operation.Type == OperationType.ImportDeviceUsers ||
                   operation.Type == OperationType.ApplyAddressBookMergingPreference ||
                   operation.Type == OperationType.ExportDocumentBox ||
                   operation.Type == OperationType.ImportDocumentBox
                );
                    if (operations != null && operations.Any())
                    {
                        // Each task is counted once however many qualifying operations it holds;
                        // e.g. a task with both an address-book export and import adds 1.
                        documentBoxCount++;
                        // Only document-box merge operations feed Preferences, so a task with only
                        // import or export operations is counted but adds no preference.
                        var documentBoxOperations = operations.Where(operation => operation.Type == OperationType.ApplyDocumentBoxMergingPreference);
                        if (documentBoxOperations != null && documentBoxOperations.Any())
                        {
                            // Only the first merge operation of a task is read; any later ones in
                            // the same task are ignored.
                            var documentBoxOperation = JsonConvert.DeserializeObject<DocumentBoxConfigurationInfo>(documentBoxOperations.FirstOrDefault().Parameters);
                            if ((documentBoxOperation != null))
                            {
                                documentBoxInformation.Preferences.Add(documentBoxOperation.MergingOptions);
                            }
                        }
                    }
                }
            }
            // The count can exceed Preferences.Count, since it includes tasks without a
            // document-box merge operation.
            documentBoxInformation.DocumentBoxUsedCount = documentBoxCount;
            // The same model instance is mutated and returned, so entries from earlier collectors
            // stay in place.
            model.CollectedInformation.Add(documentBoxInformation);
            return model;
        }
        #endregion
    }
}
