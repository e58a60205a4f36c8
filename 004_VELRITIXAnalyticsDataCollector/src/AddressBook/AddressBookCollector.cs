/*
 * Builds address-book usage analytics and appends them to a shared result model. It resolves
 * IDataCollector from the IoC container and copies all contacts and groups. It then scans every
 * persistent task's JSON definition for address-book operations, counting the tasks that use the
 * address book and collecting merging preferences. The caller must pass a non-null model, because
 * the method adds to its CollectedInformation and returns that same instance.
 */
using VELRITIX.Analytics.DataCollector.Abstract;
using VELRITIX.Analytics.DataCollector.Models;
using OBROVIK.Analytics.DataModel;
using VELRITIX.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace VELRITIX.Analytics.DataCollector.AddressBook
{
    public class AddressBookCollector : IAnalyticsDataCollector
    {
        public DataCollectorInfo GetAnalyticsInformation(DateTime? FromTime, DataCollectorInfo model = null)
        {
            var deviceCollector = IoC.Instance().Get<IDataCollector>();
            var addressBookInformation = new AddressBookInformation();
            addressBookInformation.Contacts = deviceCollector.GetAllContacts().ToList();
            addressBookInformation.Groups = deviceCollector.GetAllGroups().ToList();
            addressBookInformation.Preferences = new System.Collections.Generic.List<MergingOptions>();


            // Only tasks whose TaskType is Persistent are scanned; other types returned by the
            // same call are ignored.
            var tasks = deviceCollector.GetAllPersistentTasks().Where(tsk => tsk.TaskType == TaskType.Persistent);
            var addressBookUsedCount = 0;
            foreach (var task in tasks)
            {
                var taskObj = JsonConvert.DeserializeObject<ScheduleTaskRequest>(task.JsonDefinitions);
                // A definition that deserializes to null, such as the JSON literal null, is
                // skipped and not counted.
                if (taskObj != null)
                {
                    // Lazy query over six address-book operation types. It is never null, and each
                    // Any or Where below re-runs it over the operations.
                    var addtaskOperation = taskObj.Operations.Where(operation => operation.Type == OperationType.SetAddressBookSyncronizationStatus
                    || operation.Type == OperationType.AutomaticConfigurationAddressBook || operation.Type == OperationType.AutomaticConfigurationAddressBookOnDemand
                    || operation.Type == OperationType.AutomaticConfigurationAddressBookOnDemandOnFeatureUpdation ||
                     operation.Type == OperationType.AutomaticConfigurationAddressBookForSingleDevice
                    || operation.Type == OperationType.AutomaticConfigurationAddressBookOnDemandOnSingleDevice);
                    if (addtaskOperation != null && addtaskOperation.Any())
                    {
                        // Counted once per task however many matching operations it has: three
                        // persistent tasks, two of which carry such operations, give a count of 2.
                        addressBookUsedCount++;
                        var autoAddressbook = addtaskOperation.Where(operation => operation.Type == OperationType.AutomaticConfigurationAddressBook);
                        if (autoAddressbook != null && autoAddressbook.Any())
                        {
                            // Only the first automatic-configuration operation's parameters are
                            // read, so each task adds at most one preference. Preferences can be
                            // shorter than the used count and may hold repeats.
                            var featureConfigurationInfo =
                                JsonConvert.DeserializeObject<AddressBookConfigurationInfo>(autoAddressbook.FirstOrDefault().Parameters);
                            if (featureConfigurationInfo != null)
                            {
                                addressBookInformation.Preferences.Add(featureConfigurationInfo.MergingOptions);
                            }
                        }
                    }
                }
            }
            addressBookInformation.AddressBookUsedCount = addressBookUsedCount;
            model.CollectedInformation.Add(addressBookInformation);
            return model;
        }
    }
}
