/*
 * Declares how device user passwords are filled into a submit model and hidden in submit models
 * and in single or multiple edited users.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;

namespace VELRITIX.Service.DeviceUsers.Services.Abstract
{
    public interface IDeviceUserPasswordsProtector
    {
        /// <summary>
        /// Both optional arguments default to null, so a caller that gives neither passes only the
        /// model.
        /// </summary>
        Task FillPasswords(SubmitModel model, string replicateDeviceId = null, int? editedTaskId = null);

        void HidePasswords(SubmitModel submitParameters);

        void HideUserPasswords(IEnumerable<EditDeviceUser> users);

        void HideUserPasswords(EditDeviceUser user);
    }
}
