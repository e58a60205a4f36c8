/*
 * Writes an edited user's fields back to a device slot over SNMP, using the UserModel to skip
 * fields the device model does not support. EditUser first reads the login currently stored at the
 * index and goes on only if it matches the login the caller expects, which guards against the slot
 * now holding another user. Fields are then written one at a time in a fixed order, and the first
 * failed write throws a UserOperatorException naming that field; writes made before it stay on the
 * device.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.Exceptions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserEditOp : UserOperator
    {
        /// <summary>
        /// Logs under the UserOperator category, resolved from the IoC container on first use.
        /// </summary>
        private static readonly Lazy<ILogger<UserOperator>> lazyLogger =
            IoC.Instance().GetLazy<ILogger<UserOperator>>();

        private static ILogger<UserOperator> Log => lazyLogger.Value;

        /// <summary>
        /// Supplies the per-model capability checks that decide which fields are written.
        /// </summary>
        private UserModel _userModel;

        public UserEditOp(Dictionary<string, string> mibDictionary, UserModel userModel)
            : base(mibDictionary)
        {
            _userModel = userModel;
        }
        
        public void EditUser(ValueObjects.UserValue user, int index)
        {
            //compare with old value
            string currentLogin = this.SendGetMessage(USER_LOGIN, index);
            
            // A mismatch means the user list on the device changed since the index was obtained,
            // so nothing is written and the UsersSetChanged status is thrown.
            if (currentLogin.Equals(user.UserLogin))
            {
                Log.LogInformation("UserEditOp.EditUser(): index = {0}", index);
                //set user name
                bool result = this._userModel.IsNameSupported()
                    ? this.SendSetMessage(USER_NAME, user.UserName, index) : true;
                // Each logged value is the write result, which is also true when the field is
                // unsupported and was not sent.
                Log.LogInformation("UserEditOp.EditUser(): IsNameSupported = {0}", result);
                if (!result)
                {
                    throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditNameFails);
                }
                //set user email
                result = this._userModel.IsEmailSupported()
                    ? this.SendSetMessage(USER_EMAIL, user.UserEmail, index) : true;
                Log.LogInformation("UserEditOp.EditUser(): IsEmailSupported = {0}", result);
                if (!result)
                {
                    throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditEmailFails);
                }
                //set new authority
                result = this._userModel.IsAuthoritySupported()
                    ? this.SendSetMessage(USER_AUTHORITY, user.UserAuthority, index) : true;
                Log.LogInformation("UserEditOp.EditUser(): IsAuthoritySupported = {0}", result);
                if (!result)
                {
                    throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditAuthorityFails);
                }
                //set name kana
                result = this._userModel.IsNameKanaSupported()
                    ? this.SendSetMessage(USER_NAME_KANA, user.UserNameKana, index) : true;
                Log.LogInformation("UserEditOp.EditUser(): IsNameKanaSupported = {0}", result);
                if (!result)
                {
                    throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditNameKanaFails);
                }
                //set user login
                if (user.UserNewLogin != null && !currentLogin.Equals(user.UserNewLogin))
                {
                    result = this._userModel.IsLoginSupported()
                        ? this.SendSetMessage(USER_LOGIN, user.UserNewLogin, index) : true;
                    Log.LogInformation("UserEditOp.EditUser(): IsLoginSupported = {0}", result);
                    if (!result)
                    {
                        throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditLoginFails);
                    }
                }
                //set the password
                if (user.IsChangePassword)
                {
                    result = this._userModel.IsPasswordSupported()
                        ? this.SendSetMessage(USER_PASSWORD, user.UserPassword,
                            index) : true;
                    Log.LogInformation("UserEditOp.EditUser(): IsPasswordSupported = {0}", result);
                    if (!result)
                    {
                        throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditPasswordFails);
                    }
                }
                //set user account code
                result = this._userModel.IsAccountCodeSupported()
                    ? this.SendSetMessage(USER_ACCOUNT_CODE, user.UserAccountCode,
                        index) : true;
                Log.LogInformation("UserEditOp.EditUser(): IsAccountCodeSupported = {0}", result);
                if (!result)
                {
                    throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_EditAccountCodesFails);
                }
            }
            else
            {
                throw new UserOperatorException(OperationStatusInfo.Error_HpaEdit_UserOperator_UsersSetChanged);
            }
        }   
    }
}
