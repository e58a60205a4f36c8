/*
 * Polling-completion event that extends the task-finished model and groups device IDs by polling
 * category. The constructor records the task ID and operation types, and AddDevice fills the map
 * one device at a time.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Service;


namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

/// <summary>
/// The set and dictionary types are declared as known types for the data contract serializer.
/// </summary>
[DataContract(Name = "gwPollingCompletedEventModel")]
[KnownType(typeof(HashSet<string>))]
[KnownType(typeof(Dictionary<PollingCategory, HashSet<string>>))]
public class GWPollingCompletedEventModel : TempTaskFinishedEventModel
{

    [DataMember(Name = "deviceIds")]
    public Dictionary<PollingCategory, HashSet<string>> DeviceIds { get; set; }

    /// <summary>
    /// Sets the inherited task ID and operation types, and starts with an empty device map.
    /// </summary>
    public GWPollingCompletedEventModel(int taskId, IEnumerable<OperationType> operationTypes)
    {
        this.DeviceIds = new Dictionary<PollingCategory, HashSet<string>>();
        TaskId = taskId;
        OperationTypes = operationTypes;
    }

    /// <summary>
    /// Creates the category's set on first use, then adds the ID; calling AddDevice(c, "a") twice
    /// leaves one "a" because a HashSet drops duplicates.
    /// </summary>
    public void AddDevice(PollingCategory pollingCategory, string deviceId)
    {

        if (!DeviceIds.ContainsKey(pollingCategory))
        {
            DeviceIds[pollingCategory] = new HashSet<string>();
        }
        DeviceIds[pollingCategory].Add(deviceId);
    }

}
