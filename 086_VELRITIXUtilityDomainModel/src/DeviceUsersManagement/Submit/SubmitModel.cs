/*
 * Aggregates one submission of device user, network group, simple login key and authentication
 * settings changes, plus an optional replicate device id, on top of the task scheduling request it
 * extends. IsValid checks the user part, then the network group part, then the authentication
 * part, and stops at the first error message.
 */
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Validators;

using Microsoft.AspNetCore.Mvc;

using OBROVIK.Utility.DomainModel.TaskUi;







namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    [DataContract(Name = "submitModel")]

    public sealed class SubmitModel : ScheduleTaskUiRequest

    {

        [DataMember(Name = "submitNetworkGroupModel")]

        [FromForm(Name = "submitNetworkGroupModel")]

        public SubmitNetworkGroupModel SubmitNetworkGroupModel { get; set; }

        [DataMember(Name = "submitUserModel")]

        [FromForm(Name = "submitUserModel")]

        public SubmitUserModel SubmitUserModel { get; set; }

        [DataMember(Name = "submitSimpleLoginKeyModel")]

        public SubmitSimpleLoginKeyModel SubmitSimpleLoginKeyModel { get; set; }

        [DataMember(Name = "submitAuthenticationSettings")]

        public SubmitAuthenticationSettings SubmitAuthenticationSettings { get; set; }

        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }



        /// <summary>
        /// A null or empty result means every part that is present passed. The simple login key
        /// changes and ReplicateDeviceId are not checked here.
        /// </summary>
        public string IsValid(DeviceAuthenticationSettingsCapabilities capabilities)

        {

            string result = null;

            if (SubmitUserModel != null)

            {

                result = SubmitUserModel.IsValid();

                if (!string.IsNullOrEmpty(result))

                {

                    return result;

                }

            }

            if (SubmitNetworkGroupModel != null)

            {

                result = NetworkGroupValidator.Check(SubmitNetworkGroupModel);

                if (!string.IsNullOrEmpty(result))

                {

                    return result;

                }

            }

            if (SubmitAuthenticationSettings != null)

            {

                // The authentication check runs last, so its result is returned as it is, whether
                // it is an error or not.
                result = SubmitAuthenticationSettingsValidator.Check(SubmitAuthenticationSettings, capabilities);

                return result;

            }

            // Reached only when the authentication settings are absent. If every part is null,
            // nothing is checked and null comes back.
            return result;

        }

    }

}
