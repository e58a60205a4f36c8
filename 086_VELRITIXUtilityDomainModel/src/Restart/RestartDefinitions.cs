/*
 * Shapes the JSON request body for restarting devices: RestartDevicesDefinitions pairs the target
 * device ids with one RestartDefinitions, which adds the required restart type to the scheduling
 * fields it inherits. Both classes are sealed and carry only data.
 */
using VELRITIX.Utility.DomainModel.Restart.Enums;
using OBROVIK.Utility.DomainModel.TaskUi;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Restart
{
    /// <summary>
    /// The data contract and member names are the wire names, so renaming the C# members does not
    /// change the JSON.
    /// </summary>
    [DataContract(Name = "restartDefinitions")]
    public sealed class RestartDefinitions : ScheduleTaskUiRequest
    {
        /// <summary>
        /// Restart Type(GracefulRestart,Restart,Shutdown)
        /// </summary>
        [Required]
        [DataMember(Name = "restarttype")]
        public RestartType RestartType{ get; set; }
    }

    /// <summary>
    /// Restart Request(Add to Task)
    /// </summary>
    [DataContract(Name = "restartDevicesDefinitions")]
    public sealed class RestartDevicesDefinitions
    {
        /// <summary>
        /// List of Deviceids
        /// </summary>
        [Required]
        [DataMember(Name = "deviceids")]
        public List<string> DeviceIds { get; set; }

        [Required]
        [DataMember(Name = "restartDefinitions")]
        public RestartDefinitions RestartDefinitions{ get; set; }
    }
}
