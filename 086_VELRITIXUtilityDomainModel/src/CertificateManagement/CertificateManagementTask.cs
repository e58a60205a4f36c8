/*
 * Base of the task requests: a name defaulting to "Certificate Task", a modify flag, and an id
 * starting at zero; Required cannot fail on a non-nullable bool.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.CertificateManagement
{
    [DataContract(Name = "certificateManagementTask")]
    public class CertificateManagementTask
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; } = "Certificate Task";

        [DataMember(Name = "modifyTask")]
        [Required]
        public bool ModifyTask { get; set; }

        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }
    }
}
