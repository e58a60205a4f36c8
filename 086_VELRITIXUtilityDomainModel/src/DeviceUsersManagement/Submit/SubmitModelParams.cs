/*
 * Wraps a SubmitModel together with the MergePreference that goes with it, both serialized under
 * lower-camel data member names.
 */
using System.Runtime.Serialization;



using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    [DataContract(Name = "submitModelParams")]

    public class SubmitModelParams

    {

        [DataMember(Name = "submitModel")]

        public SubmitModel SubmitModel { get; set; }



        [DataMember(Name = "mergePreference")]

        public MergePreference MergePreference { get; set; }

    }

}
