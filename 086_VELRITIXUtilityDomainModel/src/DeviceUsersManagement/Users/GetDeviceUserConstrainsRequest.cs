/*
 * A request contract naming a user login, a task id and a device model name. It is serialized
 * under getDeviceUserConstrainsRequest with lower-case member keys and has no FromForm names.
 */
namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users
{
    using System.Runtime.Serialization;

    [DataContract(Name = "getDeviceUserConstrainsRequest")]
    public class GetDeviceUserConstrainsRequest
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }
    }
}
