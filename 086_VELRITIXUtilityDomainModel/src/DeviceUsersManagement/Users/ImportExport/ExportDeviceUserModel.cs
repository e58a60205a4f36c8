/*
 * Holds a list of user id strings for an export, exposed as a read-write property over a private
 * field.
 */
using System.Collections.Generic;



namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users.ImportExport

{
    public class ExportDeviceUserModel

    {

        private List<string> userIds;



        public List<string> UserIds

        {

            get => userIds;

            set => userIds = value;

        }



    }

}
