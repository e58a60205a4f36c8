/*
 * Request contract for a user import that pairs an ImportRequest with int type argument and a
 * language string, under lower-camel serialized names.
 */
using System.Runtime.Serialization;



using OBROVIK.Utility.DomainModel.ImportFiles.CSV;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.ImportExport

{
    [DataContract(Name = "importUsersParams")]

    public class ImportUsersParams

    {

        [DataMember(Name = "request")]

        public ImportRequest<int> Request { get; set; }



        [DataMember(Name = "language")]

        public string Language { get; set; }

    }

}
