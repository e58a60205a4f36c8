/*
 * Defines what a caller can do with one device's user store; the device is chosen through the
 * settable DeviceID. Batch user writes return a list of UserOperationResult, while single-user
 * edits and removals return one OperationStatusInfo. Reads and writes of simple logins also take a
 * UserControllerResultDelegate.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.UserController
{
    /// <summary>
    /// Reads and changes the users, account codes and simple login keys of one device.
    /// </summary>
    public interface IUserController
    {
        string DeviceID { get; set; }

        List<string> AllLanguages { get; }

        List<string> AllOperations { get; }

        /// <summary>
        /// Callers can only read these flags and lists; DeviceID is the one member here they can
        /// set.
        /// </summary>
        bool IsIdCardActivated { get; }

        bool IsFaxBoardInstalled { get; }

        bool SupportHardDisk { get; }

        bool IsExtAddressBook { get; }

        UserListValue GetUserList();

        List<UserOperationResult> AddUsers(UserValue[] users);

        List<UserOperationResult> AddOrUpdateUser(UserValue[] users);

        OperationStatusInfo RemoveUser(UserValue user);

        OperationStatusInfo EditUser(UserValue user);

        List<AccountValue> GetAccountCodes();

        void ClearUsers();

        UserModel GetUserModel();

        int GetSimpleLoginsCount();

        /// <summary>
        /// This read both returns the list and takes a callback. The simple-login writes below
        /// return nothing, so the callback is their only channel for results.
        /// </summary>
        List<SimpleLoginValue> GetSimpleLoginList(UserControllerResultDelegate callback);

        void CancelCurrentOperation();

        void ClearSimpleLogins();

        void AddSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback);

        void EditSimpleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback);

        void RemoveSingleLogins(SimpleLoginValue[] simpleLogins, UserControllerResultDelegate callback);

        string GetDefaultLanguage();

        string GetDefaultScreen();

        string GetDefaultScreenForFavAppl();

        string GetDefaultScreenForSendFax();

        bool GetSupportFaxMemoryRx();

        bool GetCloudAccessMode();
    }
}
