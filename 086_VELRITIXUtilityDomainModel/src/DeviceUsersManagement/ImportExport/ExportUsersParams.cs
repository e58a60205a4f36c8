/*
 * Request contract for a user export: the ids of the users to export plus a language string, both
 * serialized under lower-camel names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport

{
    [DataContract(Name = "exportUsersParams")]

    public class ExportUsersParams

    {

        [DataMember(Name = "userIds")]

        public List<string> UserIds { get; set; }



        [DataMember(Name = "language")]

        public string Language { get; set; }

    }

}
