/*
 * Groups the OperationResult records of one device under its id and model name, as
 * TaskDetailsResult lists them per device.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Device operations details.
    /// </summary>
    [DataContract(Name = "deviceOperationsDetails")]
    public class DeviceOperationsDetails
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Null unless set; an empty list and a missing one are different states.
        /// </summary>
        [DataMember(Name = "operationDetails")]
        public List<OperationResult> OperationDetails { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }
    }
}
