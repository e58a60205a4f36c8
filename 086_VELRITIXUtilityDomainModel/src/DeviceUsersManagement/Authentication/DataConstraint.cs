using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication
{
    /// <summary>
    /// What a device accepts in a text field: its character set and maximum length.
    /// </summary>
    [DataContract(Name = "dataConstraint")]
    public class DataConstraint
    {
        [DataMember(Name = "characterSet")]
        public string CharacterSet { get; set; }

        [DataMember(Name = "length")]
        public int Length { get; set; }
    }
}
