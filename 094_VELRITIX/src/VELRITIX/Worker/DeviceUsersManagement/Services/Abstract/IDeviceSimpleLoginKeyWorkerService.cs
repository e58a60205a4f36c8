/*
 * Contract for reading a device's simple login keys through a user controller, replacing the
 * stored key set for a device id, and submitting keys to a device under a merge preference.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.UserController;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Abstract
{
    public interface IDeviceSimpleLoginKeyWorkerService
    {
        IEnumerable<SimpleLoginValue> GetSimpleKeys(IUserController userController);

        void ReplaceDeviceSimpleKeys(string deviceId, IEnumerable<SimpleLoginValue> simpleKeys);
        /// <summary>
        /// onlyDelete defaults to false, so existing callers that pass three arguments keep the
        /// normal submit path.
        /// </summary>
        MergeOperationResults SubmitSimpleKeys(IUserController controller,
            SubmitSimpleLoginKeyModel values,
            MergePreference mergePreference,
            bool onlyDelete = false);
    }
}
