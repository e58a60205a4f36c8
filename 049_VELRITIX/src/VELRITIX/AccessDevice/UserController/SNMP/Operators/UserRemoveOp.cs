/*
 * Deletes users from the device's user table with an SNMP SET to the purge object. The checked
 * overload first confirms the login stored at the row. It then refuses deletions that the rules
 * for the model type treat as removing the protected administrator. The plain overload sends the
 * purge with neither check.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.UserController.SNMP.Operators
{
    internal class UserRemoveOp : UserOperator
    {
        private UserModel userModel;

        public UserRemoveOp(Dictionary<string, string> mibDictionary, UserModel userModel) : base(mibDictionary)
        {
            this.userModel = userModel;
        }
        /// <summary>
        /// The login stored at the row must equal userToRemoveLogin exactly, or the method throws
        /// DEVICE_INVALID_USER. Model types are compared case-sensitively, and any type other than
        /// WC1 or WC3 falls to the count rule.
        /// </summary>
        public void RemoveUser(string userToRemoveLogin, int index, int currInnerIndex)
        {
            if (SendGetMessage(USER_LOGIN, index).Equals(userToRemoveLogin))
            {
                if (this.userModel.ModelType.Equals("WC1"))
                {
                    // WC1: the row whose number equals MaxUsers is never removed.
                    if (index == this.userModel.MaxUsers)
                    {
                        throw new UserOperatorException(OperationStatusInfo.DEVICE_LAST_ADMIN_USER_CANNOT_BE_DELETED);
                    }
                }
                else if (this.userModel.ModelType.Equals("WC3"))
                {
                    int count = GetUserCount();  
                    // WC3: the removal is refused when index + currInnerIndex - 1 equals 1, for
                    // example index 1 with currInnerIndex 1, unless IsDeleteDefaultAdmin is set.
                    if ((index + (currInnerIndex -1) == 1) && (!userModel.IsDeleteDefaultAdmin))
                    {
                        throw new UserOperatorException(OperationStatusInfo.DEVICE_LAST_ADMIN_USER_CANNOT_BE_DELETED);
                    }
                }
                else
                {
                    int count = this.GetUserCount();
                    // Other models: the removal is refused when index + currInnerIndex - 1 equals
                    // the device's total user count. For example, index 8 and currInnerIndex 3
                    // with a count of 10 give 10, so the removal is refused.
                    if (index + (currInnerIndex - 1) == count)
                    {
                        throw new UserOperatorException(OperationStatusInfo.DEVICE_LAST_ADMIN_USER_CANNOT_BE_DELETED);
                    }
                }

                // The row index is sent as the integer value of the purge object. A nonzero error
                // status becomes a FAULT exception.
                bool removeUserResult = SendSetMessage(USER_LIST_REMOVE_USER, index);
                if (!removeUserResult)
                {
                    throw new UserOperatorException(OperationStatusInfo.FAULT);
                }
            }
            else
            {
                throw new UserOperatorException(OperationStatusInfo.DEVICE_INVALID_USER);
            }
        }

        /// <summary>
        /// Skips both the login comparison and the administrator rules of the other overload.
        /// </summary>
        public void RemoveUser(int index)
        {
            bool removeUserResult = SendSetMessage(USER_LIST_REMOVE_USER, index);

            if (!removeUserResult)
            {
                throw new UserOperatorException(OperationStatusInfo.FAULT);
            }
        }
    }
}
