/*
 * Builds named parameters for device-user statements: simple login keys, user records, password
 * policy and account lockout. Most methods return a new IDbDataParameter array holding deviceId
 * plus one model's fields, in a fixed order. Three list builders instead return an
 * IDbDataParameterForList from the inherited CreateListParams. They turn ids or logins into
 * strings under a fixed name prefix (@userIds, @ids, @logins) and pass the caller's
 * statementPiecesParamName through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;

namespace DeviceQueries2;

/// <summary>
/// Derives from BaseDbParamsHelper, whose CreateListParams the list builders below call without
/// qualification.
/// </summary>
internal class UserParameterBuilder : BaseDbParamsHelper
{
	#region Simple Login Keys

	/// <summary>
	/// Binds just the device id, for statements scoped to one device.
	/// </summary>
	internal static IDbDataParameter[] DeviceIdParams(
		IDbController dbController,
		string deviceId)
	{
		return
		[
			dbController.CreateParameter("deviceId", deviceId)
		];
	}

	/// <summary>
	/// Builds ten parameters for one simple login key.
	/// </summary>
	internal static IDbDataParameter[] SimpleLoginParams(
		IDbController dbController,
		string deviceId,
		SimpleLoginValue value)
	{
		// AuthenticationMode is cast to int. The two flags go through Convert.ToInt32, so a true
		// bool becomes 1 and false becomes 0, while the login password and other fields pass as
		// the model holds them.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("id", value.Id),
			dbController.CreateParameter("icon_id", value.IconId),
			dbController.CreateParameter("name", value.Name),
			dbController.CreateParameter("authentication_mode", (int)value.AuthenticationMode),
			dbController.CreateParameter("login_user_name", value.LoginUserName),
			dbController.CreateParameter("login_password", value.LoginPassword),
			dbController.CreateParameter("login_user_name_id", value.LoginUserNameId),
			dbController.CreateParameter("is_password_login", Convert.ToInt32(value.PasswordLogin)),
			dbController.CreateParameter("is_local_default_admin", Convert.ToInt32(value.IsLocalDefaultAdmin))
		];
	}

	#endregion Simple Login Keys

	#region DeviceUsers

	/// <summary>
	/// Binds the device id and one login, so a statement can pick a single user of that device.
	/// </summary>
	internal static IDbDataParameter[] LoginParams(
		IDbController dbController,
		string deviceId,
		string login)
	{
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("login", login)
		];
	}

	/// <summary>
	/// Flattens NewDeviceUser into 49 parameters, device id included.
	/// </summary>
	internal static IDbDataParameter[] DeviceUserParams(
		IDbController dbController,
		string deviceId,
		NewDeviceUser value)
	{
		// Some names do not echo their property (ldap_full_name receives IsLDAPEnabled,
		// restr_copy_color receives RestrCopySingleColor). The name string is what the SQL binds,
		// so check the statement before renaming either side. Unlike SimpleLoginParams, no value
		// is converted here.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("login", value.UserLogin),
			dbController.CreateParameter("name", value.UserName),
			dbController.CreateParameter("name_kana", value.UserNameKana),
			dbController.CreateParameter("pass", value.UserPassword),
			dbController.CreateParameter("email", value.UserEmail),
			dbController.CreateParameter("domain_name", value.UserDomainName),
			dbController.CreateParameter("authentication_type", value.UserAuthType),
			dbController.CreateParameter("group_id", value.UserGroupId),
			dbController.CreateParameter("ldap_full_name", value.IsLDAPEnabled),
			dbController.CreateParameter("cloud_user_name", value.CloudUserName),
			dbController.CreateParameter("oauth2_user_name", value.OAuth2UserName),
			dbController.CreateParameter("oauth2_password", value.OAuth2Password),
			dbController.CreateParameter("allow_admin_access", value.AllowAdministratorAccess),
			dbController.CreateParameter("allow_admin_access_enabled", value.IsAllowAdministratorAccessEnabled),
			dbController.CreateParameter("account_code", value.UserAccountCode),
			dbController.CreateParameter("account_id", value.UserAccountId),
			dbController.CreateParameter("language", value.UserLanguage),
			dbController.CreateParameter("def_language_setting", value.UserDefaultLanguageSetting),
			dbController.CreateParameter("keyboard_language", value.UserKeyboardLanguage),
			dbController.CreateParameter("def_screen", value.DefaultScreen),
			dbController.CreateParameter("def_screen_setting", value.UserDefaultSystemUserSetting),
			dbController.CreateParameter("def_address_book", value.DefaultAddressBook),
			dbController.CreateParameter("def_screen_for_send_fax", value.DefaultScreenForSendFax),
			dbController.CreateParameter("id_card_information", value.IdCardInformation),
			dbController.CreateParameter("def_screen_favorites_appl", value.DefaultScreenForFavoritesApplication),
			dbController.CreateParameter("def_application", value.DefaultApplication),
			dbController.CreateParameter("def_appl_enbaled", value.IsDefaultApplicationEnabaled),
			dbController.CreateParameter("restr_print", value.RestrPrintBlackAndWhite),
			dbController.CreateParameter("restr_print_color", value.RestrPrintFullColor),
			dbController.CreateParameter("restr_copy", value.RestrCopyBlackAndWhite),
			dbController.CreateParameter("restr_copy_color", value.RestrCopySingleColor),
			dbController.CreateParameter("restr_copy_full_color", value.RestrCopyFullColor),
			dbController.CreateParameter("restr_fax_tx", value.RestrFaxTX),
			dbController.CreateParameter("restr_send", value.RestrSend),
			dbController.CreateParameter("restr_store_in_box", value.RestrStoreInBox),
			dbController.CreateParameter("restr_store_in_memory", value.RestrStoringInMemory),
			dbController.CreateParameter("restr_duplex", value.RestrDuplex),
			dbController.CreateParameter("restr_combine", value.RestrCombine),
			dbController.CreateParameter("restr_eco_print", value.RestrEcoPrint),
			dbController.CreateParameter("is_id_card_activated", value.IsIdCardActivated),
			dbController.CreateParameter("is_default_admin", value.IsDefaultAdmin),
			dbController.CreateParameter("is_default_device_admin", value.IsDefaultDeviceAdmin),
			dbController.CreateParameter("pwr_user_paper_setting", value.PwrUserPaperSetting),
			dbController.CreateParameter("pwr_user_adddress_book", value.PwrUserAddressBook),
			dbController.CreateParameter("pwr_user_job_acc_info", value.PwrUserAuthJobAccInfo),
			dbController.CreateParameter("pwr_user_network_setting", value.PwrUserNetworkSetting),
			dbController.CreateParameter("pwr_user_basic_setting", value.PwrUserBasicSetting),
			dbController.CreateParameter("pwr_user_advanced_setting", value.PwrUserAdvancedSetting)
		];
	}

	#endregion DeviceUsers

	internal static IDbDataParameterForList UserIdListParams(
		IDbController dbController,
		string deviceId,
		List<string> logins,
		string statementPiecesParamName)
	{
		// ToArray is called on logins directly, so a null list fails here before any parameter is
		// built.
		return CreateListParams(dbController, logins.ToArray(), "@userIds", statementPiecesParamName);
	}
	/// <summary>
	/// Turns integer ids into the string form the list helper takes.
	/// </summary>
	internal static IDbDataParameterForList IntIdListParams(
		IDbController dbController,
		IEnumerable<int> ids,
		string statementPiecesParamName)
	{
		// Each id is formatted with ToString before the array is built; for example, ids 3 and 17
		// become "3" and "17" under the @ids prefix.
		return CreateListParams(dbController, [.. ids.Select(x => x.ToString())], "@ids", statementPiecesParamName);
	}
	internal static IDbDataParameterForList LoginListParams(
		IDbController dbController,
		IEnumerable<string> logins,
		string statementPiecesParamName)
	{
		// The spread copies the sequence into a new array, so a lazy sequence is enumerated once,
		// here.
		return CreateListParams(dbController, [.. logins], "@logins", statementPiecesParamName);
	}

	#region PasswordPolicy

	/// <summary>
	/// Builds ten parameters: the device id, the policy switch, maximum age, minimum length and six
	/// character rules, each bound as the settings object holds it.
	/// </summary>
	internal static IDbDataParameter[] PasswordPolicyParams(
		IDbController dbController,
		string deviceId,
		PasswordPolicySettings value)
	{
		// Names such as one_uppercase and no_more_two_identical_chars are shorter than the
		// properties they carry; the SQL must use these shortened forms.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("use_password_policy", value.UsePasswordPolicy),
			dbController.CreateParameter("maximum_password_age", value.MaximumPasswordAge),
			dbController.CreateParameter("minimum_password_length", value.MinimumPasswordLength),
			dbController.CreateParameter("no_more_two_identical_chars", value.NoMoreTwoIdenticalCharaters),
			dbController.CreateParameter("reject_common_passwords", value.RejectCommonPasswords),
			dbController.CreateParameter("one_uppercase", value.AtLeastOneUppercase),
			dbController.CreateParameter("one_lowercase", value.AtLeastOneLowercase),
			dbController.CreateParameter("one_number", value.AtLeastOneNumber),
			dbController.CreateParameter("one_symbol", value.AtLeastOneSymbol)
		];
	}

	#endregion PasswordPolicy

	#region AccountLockout

	/// <summary>
	/// Builds five parameters: the device id plus enable, duration, retries and target from
	/// AccountLockoutSettings.
	/// </summary>
	internal static IDbDataParameter[] AccountLockoutParams(
		IDbController dbController,
		string deviceId,
		AccountLockoutSettings value)
	{
		// Values are bound without conversion or range checks, so any limits on duration or
		// retries have to be enforced elsewhere before this call.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("enable", value.Enable),
			dbController.CreateParameter("duration", value.Duration),
			dbController.CreateParameter("retries", value.Retries),
			dbController.CreateParameter("target", value.Target)
		];
	}

	#endregion AccountLockout
}
