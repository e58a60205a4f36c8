/*
 * Groups the users to create, edit and delete, bindable from form fields as well as through a data
 * contract. IsValid returns a reason when the set is unusable and null when it passes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;



using Microsoft.AspNetCore.Mvc;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit

{
    [DataContract(Name = "submitNetworkGroupModel")]

    public class SubmitUserModel

    {

        [DataMember(Name = "newUsers")]

        [FromForm(Name = "newUsers")]

        public List<EditDeviceUser> NewUsers { get; set; }



        [DataMember(Name = "editUser")]

        [FromForm(Name = "editUser")]

        public List<EditDeviceUser> EditUser { get; set; }



        [DataMember(Name = "deleteUsers")]

        [FromForm(Name = "deleteUsers")]

        public List<DeviceUser> DeleteUsers { get; set; }



        internal string IsValid()

        {

            if (NewUsers == null && EditUser == null && DeleteUsers == null)

            {

                return "User model is empty";

            }



            // Catches three lists that are present but empty. A mix such as NewUsers null with the
            // other two empty passes both emptiness checks.
            if (NewUsers != null && !NewUsers.Any()  && EditUser != null && !EditUser.Any() && DeleteUsers != null && !DeleteUsers.Any())
            {

                return "User model is empty";

            }

            // Rejects a login listed as both new and edited. An edit entry matches a new entry
            // only when login, auth type and domain name are all equal, so a different domain
            // alone avoids the clash.
            if (EditUser != null && NewUsers != null && EditUser.Any(editUser => NewUsers.Any(x => x.UserLogin == editUser.UserLogin  && x.UserAuthType == editUser.UserAuthType && x.UserDomainName == editUser.UserDomainName)))
            {
                return "Same login present in new and edit user list";
            }
            return null;

        }

    }

}
