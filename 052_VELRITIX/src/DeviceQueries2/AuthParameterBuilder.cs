/*
 * Builds the named parameter arrays used by device group-authorization and authentication
 * statements. Each static method takes the IDbController that creates the parameters and the
 * device id. It then copies loose values or the fields of one domain object (NetworkGroup,
 * DeviceAuthenticationSettings) into parameters, in a fixed order. Nothing is kept between calls.
 * The name string passed to CreateParameter is what ties each value to the SQL it runs with, so
 * renaming one here needs the matching placeholder renamed too.
 */
using System.Data;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using OBROVIK.DataAccess.DbController.Controller;

namespace DeviceQueries2;

/// <summary>
/// Holds only static builders, so callers use it without creating an instance; each call returns a
/// new array the caller owns.
/// </summary>
internal sealed class AuthParameterBuilder
{
	#region Group Authorization

	/// <summary>
	/// Binds just the device id, for statements filtered by device alone; UserParameterBuilder has
	/// a builder of the same shape that also names it deviceId.
	/// </summary>
	internal static IDbDataParameter[] DeviceIdParams(
		IDbController dbController,
		string deviceId)
	{
		// The collection expression builds a new one-element array on every call, so a caller may
		// change its copy without affecting other callers.
		return
		[
			dbController.CreateParameter("deviceId", deviceId)
		];
	}

	/// <summary>
	/// Flattens one NetworkGroup into 16 parameters: device id, group id, name and access level,
	/// then twelve permission and restriction values read from group.JobAuthorizationSettings. If
	/// that settings object were a null reference, the first read of it would throw before any
	/// array is returned.
	/// </summary>
	internal static IDbDataParameter[] NetworkGroupParams(
		IDbController dbController,
		string deviceId,
		NetworkGroup group)
	{
		// Only the group id gets an explicit conversion, bound as int; every other value,
		// including the three restriction settings, is passed as the model holds it.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("networkGroupId", (int)group.GroupId),
			dbController.CreateParameter("name", group.Name),
			dbController.CreateParameter("accessLevel", group.AccessLevel),
			dbController.CreateParameter("isMonoPrintPermitted", group.JobAuthorizationSettings.IsMonoPrintPermitted),
			dbController.CreateParameter("isColorPrintPermitted", group.JobAuthorizationSettings.IsColorPrintPermitted),
			dbController.CreateParameter("isMonoCopyPermitted", group.JobAuthorizationSettings.IsMonoCopyPermitted),
			dbController.CreateParameter("isSingleColorCopyPermitted", group.JobAuthorizationSettings.IsSingleColorCopyPermitted),
			dbController.CreateParameter("isFullColorCopyPermitted", group.JobAuthorizationSettings.IsFullColorCopyPermitted),
			dbController.CreateParameter("isSendPermitted", group.JobAuthorizationSettings.IsSendPermitted),
			dbController.CreateParameter("isFaxTxPermitted", group.JobAuthorizationSettings.IsFaxTxPermitted),
			dbController.CreateParameter("isStoringInBoxPermitted", group.JobAuthorizationSettings.IsStoringInBoxPermitted),
			dbController.CreateParameter("isStoringInMemoryPermitted", group.JobAuthorizationSettings.IsStoringInMemoryPermitted),
			dbController.CreateParameter("duplexRestriction", group.JobAuthorizationSettings.DuplexRestriction),
			dbController.CreateParameter("combineRestriction", group.JobAuthorizationSettings.CombineRestriction),
			dbController.CreateParameter("ecoPrintRestriction", group.JobAuthorizationSettings.EcoPrintRestriction)
		];
	}

	/// <summary>
	/// The flag is nullable and goes to CreateParameter unchanged, so how a null is written is left
	/// to the controller.
	/// </summary>
	internal static IDbDataParameter[] GroupAuthorizationParams(
		IDbController dbController,
		string deviceId,
		bool? enable_group_authorization)
	{
		// The snake_case name enable_group_authorization sits beside the camelCase deviceId; both
		// must match the statement's placeholders exactly as spelled.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("enable_group_authorization", enable_group_authorization),
		];
	}
	#endregion Group Authorization

	#region Authentication
	/// <summary>
	/// Flattens DeviceAuthenticationSettings into 56 parameters in five runs: 15 core settings
	/// including the device id, 9 network user lookup values read from
	/// authProperty.NetworkUserProperties, 8 program and operation constraints, and 12 default and
	/// 12 guest job permissions. If NetworkUserProperties were a null reference, reading it would
	/// throw before the array is built.
	/// </summary>
	internal static IDbDataParameter[] AuthenticationSettingsParams(
		IDbController dbController,
		string deviceId,
		DeviceAuthenticationSettings authProperty)
	{
		// Several parameter names differ from their property names (DomainServerConf becomes
		// domain_server_configuration, ObtainNetworkUserProperty becomes get_network_user_prop,
		// MyJobBatchOutput becomes job_batch_output). The string is what the SQL binds, so
		// spellings such as ldap_ecryption must stay as they are. PasswordLoginType is the one
		// value cast (to int?), so it is bound as a nullable number rather than as its own type.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("authentication_type", authProperty.AuthenticationType),
			dbController.CreateParameter("domain_name", authProperty.DomainName),
			dbController.CreateParameter("authentication_server_type", authProperty.ServerType),
			dbController.CreateParameter("server_name", authProperty.ServerName),
			dbController.CreateParameter("port_number", authProperty.PortNumber),
			dbController.CreateParameter("permit_unknown_job", authProperty.PermitUnknownJob),
			dbController.CreateParameter("local_authorization", authProperty.LocalAuthorization),
			dbController.CreateParameter("guest_authorization", authProperty.GuestAuthorization),
			dbController.CreateParameter("domain_server_configuration", authProperty.DomainServerConf),
			dbController.CreateParameter("simple_login", authProperty.SimpleLogin),
			dbController.CreateParameter("pin_login", authProperty.PinLogin),
			dbController.CreateParameter("keyboard_login", authProperty.KeyboardLogin),
			dbController.CreateParameter("password_login", (int?)authProperty.PasswordLoginType),
			dbController.CreateParameter("default_domain_name_index", authProperty.DefaultDomainNameIndex),
			//NetworkUserProperties
			dbController.CreateParameter("get_network_user_prop", authProperty.NetworkUserProperties.ObtainNetworkUserProperty),
			dbController.CreateParameter("ldap_server_name", authProperty.NetworkUserProperties.LDAPServerName),
			dbController.CreateParameter("ldap_port_number", authProperty.NetworkUserProperties.LDAPPortNumber),
			dbController.CreateParameter("search_timeout", authProperty.NetworkUserProperties.SearchTimeout),
			dbController.CreateParameter("ldap_ecryption", authProperty.NetworkUserProperties.LDAPEcryption),
			dbController.CreateParameter("ldap_authentication_type", authProperty.NetworkUserProperties.LdapAuthenticationType),
			dbController.CreateParameter("name_1", authProperty.NetworkUserProperties.Name1),
			dbController.CreateParameter("name_2", authProperty.NetworkUserProperties.Name2),
			dbController.CreateParameter("email_address", authProperty.NetworkUserProperties.EmailAddress),

			//Programs/Operations Constrants
			dbController.CreateParameter(
				"is_device_not_manage_by_admin",
				authProperty.IsDeviceNotManageByAdmin),
			dbController.CreateParameter(
				"job_batch_output",
				authProperty.MyJobBatchOutput),
			dbController.CreateParameter(
				"auth_status_printing",
				authProperty.AuthStatusAfterPrint),
			dbController.CreateParameter(
				"pincode_numprints",
				authProperty.PinAndNumberOfPrints),
			dbController.CreateParameter(
				"register_login_network_user",
				authProperty.RegisterLoginNetworkUser),
			dbController.CreateParameter(
				"delete_old_network_user",
				authProperty.DeleteOldNetworkUser),
			dbController.CreateParameter(
				"expiration_setting",
				authProperty.ExpirationSetting),
			dbController.CreateParameter(
				"network_user_validity_period",
				authProperty.NetworkUserValidityPeriod),

			//Default Permission
			dbController.CreateParameter(
				"permit_print_black_and_white",
				authProperty.PermitPrintBlackAndWhite),
			dbController.CreateParameter(
				"permit_print_full_color",
				authProperty.PermitPrintFullColor),
			dbController.CreateParameter(
				"permit_copy_black_and_white",
				authProperty.PermitCopyBlackAndWhite),
			dbController.CreateParameter(
				"permit_copy_single_color",
				authProperty.PermitCopySingleColor),
			dbController.CreateParameter(
				"permit_copy_full_color",
				authProperty.PermitCopyFullColor),
			dbController.CreateParameter(
				"permit_send",
				authProperty.PermitSend),
			dbController.CreateParameter(
				"permit_fax_send",
				authProperty.PermitFaxSend),
			dbController.CreateParameter(
				"permit_storing_in_box",
				authProperty.PermitStoringInBox),
			dbController.CreateParameter(
				"permit_storing_in_memory",
				authProperty.PermitStoringInMemory),
			dbController.CreateParameter(
				"permit_copy_print_duplex",
				authProperty.PermitCopyPrintDuplex),
			dbController.CreateParameter(
				"permit_copy_print_combine",
				authProperty.PermitCopyPrintCombine),
			dbController.CreateParameter(
				"permit_copy_print_ecoprint",
				authProperty.PermitCopyPrintEcoPrint),

			//Guest Permission
			dbController.CreateParameter(
				"guest_print_black_and_white",
				authProperty.GuestPermitPrintBlackAndWhite),
			dbController.CreateParameter(
				"guest_print_full_color",
				authProperty.GuestPermitPrintFullColor),
			dbController.CreateParameter(
				"guest_copy_black_and_white",
				authProperty.GuestPermitCopyBlackAndWhite),
			dbController.CreateParameter(
				"guest_copy_single_color",
				authProperty.GuestPermitCopySingleColor),
			dbController.CreateParameter(
				"guest_copy_full_color",
				authProperty.GuestPermitCopyFullColor),
			dbController.CreateParameter(
				"guest_send",
				authProperty.GuestPermitSend),
			dbController.CreateParameter(
				"guest_fax_send",
				authProperty.GuestPermitFaxSend),
			dbController.CreateParameter(
				"guest_storing_in_box",
				authProperty.GuestPermitStoringInBox),
			dbController.CreateParameter(
				"guest_storing_in_memory",
				authProperty.GuestPermitStoringInMemory),
			dbController.CreateParameter(
				"guest_copy_print_duplex",
				authProperty.GuestPermitCopyPrintDuplex),
			dbController.CreateParameter(
				"guest_copy_print_combine",
				authProperty.GuestPermitCopyPrintCombine),
			dbController.CreateParameter(
				"guest_copy_print_ecoprint",
				authProperty.GuestPermitCopyPrintEcoPrint),
				];
	}
	#endregion Authentication

	/// <summary>
	/// Sits outside both regions. It binds the device id, a name and two server strings under
	/// auth_server_1 and auth_server_2.
	/// </summary>
	internal static IDbDataParameter[] AuthServerParams(
		IDbController dbController,
		string deviceId,
		string name,
		string auth_server1,
		string auth_server2)
	{
		// The two server arguments are positional: auth_server1 always fills auth_server_1, so
		// swapping the arguments swaps what is stored.
		return
		[
			dbController.CreateParameter("deviceId", deviceId),
			dbController.CreateParameter("name", name),
			dbController.CreateParameter("auth_server_1", auth_server1),
			dbController.CreateParameter("auth_server_2", auth_server2)
		];
	}
}
