/*
 * Accumulates users read from an XML import, together with the account codes they reference, and
 * then converts those users into EditDeviceUser objects. The constructor seeds an Other account.
 * AddUser2 drops users already present by login, auth type and domain; before storing a user it
 * adds an account entry for any account code not yet listed. GetUsers maps every stored user field
 * by field, so AddUser2 calls must come first for users to appear.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML;

/// <summary>
/// Collects users and accounts read from an XML import file.
/// </summary>
public class ImportFromXmlResult
{
    /// <summary>
    /// Gets device user accounts.
    /// </summary>
    /// <value>
    /// The accounts.
    /// </value>
    public List<AccountValue> Accounts { get; set; } = null!;

    /// <summary>
    /// Gets or sets the logins.
    /// </summary>
    /// <value>
    /// The logins.
    /// </value>
    public List<SimpleLoginValue> Logins { get; set; } = null!;

    /// <summary>
    /// The logger is resolved from the IoC container on first use, so constructing a result does
    /// not touch the container.
    /// </summary>
    private readonly Lazy<ILogger<ImportFromXmlResult>> _logger =
        IoC.Instance().GetLazy<ILogger<ImportFromXmlResult>>();

    private ILogger<ImportFromXmlResult> Logger => _logger.Value;
    
    private UserListValue UserListValue { get; set; } = null!;

    internal ImportFromXmlResult()
    {
        Logins = [];
        UserListValue = new UserListValue();
        // Accounts starts with an Other entry built with Other for both arguments, so a user whose
        // account code is Other does not add a second one.
        Accounts =
        [
            new AccountValue("Other", "Other")
        ];
    }

    /// <summary>
    ///  Adds the user.
    /// </summary>
    /// <param name="userValue">The user value.</param>
    internal void AddUser2(UserValueFull userValue)
    {
        // Duplicates are detected on the combination of login, auth type and domain, so the same
        // login under another domain is still added; the first occurrence is kept.
        if (UserListValue.IsUserExists(userValue.UserLogin, userValue.UserAuthType, userValue.UserDomainName))
        {
            Logger.LogDebug("AddUser user already exist {0} skip it", userValue.UserLogin);
            return;
        }
        bool accountExists = false;
        // Accounts has a public setter and may be set to null; account tracking is then skipped,
        // but the user is still added.
        if (Accounts != null)
        {
            foreach (AccountValue accountValue in Accounts)
            {
                if (accountValue.Code == userValue.UserAccountCode)
                {
                    accountExists = true;
                    break;
                }
            }
        }

        if (!accountExists && Accounts != null)
        {
            // A missing account is added with its code used for both constructor arguments. For
            // example, users with codes 100, 100 and 200 add entries 100 and 200 once each.
            var account = new AccountValue(userValue.UserAccountCode, userValue.UserAccountCode);
            Accounts.Add(account);
        }

        UserListValue.AddUser(userValue);
    }

    /// <summary>
    /// Gets device users.
    /// </summary>
    /// <returns></returns>
    public List<EditDeviceUser> GetUsers()
    {
        var users = new List<EditDeviceUser>();
        foreach (UserValue userValue in UserListValue.Users)
        {
            var user = new EditDeviceUser();
            // Power user restriction fields are copied only for non-administrators; administrators
            // keep the EditDeviceUser defaults for them.
            if (userValue.UserAuthority != (ushort)DeviceUserAuthority.Administrator)
            {
                user.PwrUserPaperSetting = userValue.RestrPowerUserPaperSetting;
                user.PwrUserAddressBook = userValue.RestrPowerUserAddressBook;
                user.PwrUserAuthJobAccInfo = userValue.RestrPowerUserAuthJobAccDocBox;
                user.PwrUserNetworkSetting = userValue.RestrPowerUserNetworkSetting;
                user.PwrUserBasicSetting = userValue.RestrPowerUserBasicSetting;
                user.PwrUserAdvancedSetting = userValue.RestrPowerUserAdvanceSetting;
            }

            // Combine, duplex and eco print restrictions are converted to enum forms by extension
            // methods; the other fields are copied as they are.
            user.RestrCombine = userValue.RestrCombine.ToCombineRestrictionEnum();
            user.RestrCopyBlackAndWhite = userValue.RestrCopyBlackAndWhite;
            user.RestrCopyFullColor = userValue.RestrCopyFullColor;
            user.RestrCopySingleColor = userValue.RestrCopySingleColor;
            user.RestrDuplex = userValue.RestrDuplex.ToDuplexRestrictionEnum();
            user.RestrEcoPrint = userValue.RestrEcoPrint.ToEcoPrintRestrictionEnum();
            user.RestrFaxTX = userValue.RestrFaxTX;
            user.RestrPrintBlackAndWhite = userValue.RestrPrintBlackAndWhite;
            user.RestrPrintFullColor = userValue.RestrPrintFullColor;
            user.RestrSend = userValue.RestrSend;
            user.RestrStoreInBox = userValue.RestrStoreInBox;
            user.RestrStoringInMemory = userValue.RestrStoringInMemory;
            user.UserAccountCode = userValue.UserAccountCode;
            user.UserAccountId = userValue.UserAccountId;
            // Administrator access is derived from the authority value rather than copied from a
            // field.
            user.AllowAdministratorAccess = userValue.UserAuthority == (ushort)DeviceUserAuthority.Administrator;
            user.DefaultAddressBook = userValue.UserDefaultAddressBook;
            user.DefaultApplication = userValue.UserDefaultApplication;
            // Some names differ between the two types: UserDefaultOperation goes to DefaultScreen,
            // and UserSendDefaultOperation goes to DefaultScreenForSendFax.
            user.DefaultScreen = userValue.UserDefaultOperation;
            user.UserEmail = userValue.UserEmail;
            user.UserDomainName = userValue.UserDomainName;
            user.UserAuthType = userValue.UserAuthType;
            user.UserGroupId = userValue.UserGroupId;
            user.IsLDAPEnabled = userValue.IsLDAPEnabled;
            user.IdCardInformation = userValue.UserIdCardInformation;
            user.UserLanguage = userValue.UserLanguage;
            user.UserKeyboardLanguage = userValue.UserKeyboardLanguage;
            user.OAuth2UserName = userValue.OAuth2UserName;
            user.OAuth2Password = userValue.OAuth2Password;
            user.UserLogin = userValue.UserLogin;
            user.UserName = userValue.UserName;
            user.UserNameKana = userValue.UserNameKana;
            user.UserPassword = userValue.UserPassword;
            user.DefaultScreenForSendFax = userValue.UserSendDefaultOperation;
            users.Add(user);
        }

        return users;
    }
}
