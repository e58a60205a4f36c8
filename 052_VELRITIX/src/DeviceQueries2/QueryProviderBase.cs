/*
 * Declares, as abstract string members, the SQL text used for simple login keys, device users,
 * password policy, lockout settings, network groups, authentication settings, network group
 * settings and authentication domains. The parameter builders name the values these statements
 * bind.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace DeviceQueries2;

/// <summary>
/// Declares the SQL text a device query provider supplies; concrete providers fill in every
/// member, so adding one here forces every subclass to implement it.
/// </summary>
internal abstract class QueryProviderBase : IQueryProviderType
{
	/// <summary>
	/// Parameterless members return statement text that does not depend on the call, with the
	/// values arriving separately as parameters.
	/// </summary>
	public abstract string SelectSimpleLoginKeysSql();
	public abstract string SelectSimpleLoginKeyPasswordsSql();
	public abstract string InsertSimpleLoginKeySql();
	public abstract string DeleteSimpleLoginKeysSql();
	public abstract string DeleteDeviceUsersSql();
	public abstract string InsertDeviceUserSql();
	public abstract string SelectDeviceUsersWithoutDefaultDeviceAdminsSql();
	public abstract string SelectDeviceUserPasswordsByLoginsSql();
	public abstract string SelectDeviceUserLoginSummariesSql();
	public abstract string SelectDeviceUsersByIdsSql();
	public abstract string SelectDeviceUserByLoginSql();
	public abstract string UpsertPasswordPolicySql();
	public abstract string SelectPasswordPolicySql();
	public abstract string UpsertLockoutSettingsSql();
	public abstract string SelectLockoutSettingsSql();
	/// <summary>
	/// From here on the members are internal rather than public abstract.
	/// </summary>
	internal abstract string SelectNetworkGroupsSql();
	internal abstract string UpsertNetworkGroupSql();
	/// <summary>
	/// Takes the ids because this statement's text is built from the id set itself, unlike the
	/// fixed-text members around it.
	/// </summary>
	internal abstract string DeleteNetworkGroupsByIdsSql(IEnumerable<uint> ids);
	internal abstract string DeleteNetworkGroupsExceptSql(IEnumerable<uint> ids);
	internal abstract string DeleteAllNetworkGroupsSql();
	internal abstract string SelectAuthenticationSettingSql();
	internal abstract string InsertAuthenticationSettingSql();
	internal abstract string UpdateAuthenticationSettingSql();
	internal abstract string UpsertAuthenticationSettingSql();
	internal abstract string DeleteAuthenticationSettingSql();
	internal abstract string SelectNetworkGroupSettingSql();
	internal abstract string InsertNetworkGroupSettingSql();
	internal abstract string UpdateNetworkGroupSettingSql();
	internal abstract string DeleteNetworkGroupSettingSql();
	internal abstract string UpsertNetworkGroupSettingSql();
	internal abstract string SelectAuthenticationDomainsSql();
	internal abstract string InsertAuthenticationDomainSql();
	internal abstract string DeleteAuthenticationDomainsSql();
}
