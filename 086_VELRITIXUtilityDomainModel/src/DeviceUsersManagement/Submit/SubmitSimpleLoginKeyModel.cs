/*
 * Lists the simple login keys to add, edit and remove in one submission as three separate
 * SimpleLoginValue lists, each serialized under its own name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;







namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    [DataContract(Name = "submitSimpleLoginKeyModel")]

    public class SubmitSimpleLoginKeyModel

    {

        [DataMember(Name = "addValues")]

        public List<SimpleLoginValue> AddValues { get; set; }



        [DataMember(Name = "editValues")]

        public List<SimpleLoginValue> EditValues { get; set; }



        [DataMember(Name = "removeValues")]

        public List<SimpleLoginValue> RemoveValues { get; set; }

    }

}
