using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// A page of device registration tasks, optionally filtered by name or state (PageNumber from 1).
    /// </summary>
    [DataContract(Name = "getDeviceRegistrationTasksRequest")]
    public class GetDeviceRegistrationTasksRequest
    {
        [DataMember(Name = "searchValue")]
        public string SearchValue { get; set; }

        [DataMember(Name = "pageNumber")]
        public int PageNumber { get; set; }

        [DataMember(Name = "tasksPerPage")]
        public int TasksPerPage { get; set; }
    }
}
