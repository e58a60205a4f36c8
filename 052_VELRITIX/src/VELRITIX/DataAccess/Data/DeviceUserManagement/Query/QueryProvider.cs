/*
 * Declares the SQL text for the device user management statements as abstract members. A concrete
 * subclass supplies the statements for one database, and the data access code reads them here and
 * pairs them with the parameter helpers. Members for simple login keys, users, password policy and
 * lockout are public. The network group and settings members are internal.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Query provider.
    /// </summary>
    internal abstract class QueryProvider : IQueryProviderType
    {
        #region Simple login keys
        public abstract string SelectSimpleKeys { get; }
        public abstract string SelectSimpleKeysPasswords { get; }
        public abstract string InsertSimpleKey { get; }
        public abstract string DeleteSimpleKeys { get; }
        #endregion

        #region Device Users
        public abstract string DeleteDeviceUsers { get; }
        public abstract string InsertDeviceUsers { get; }
        public abstract string GetDeviceUsers { get; }
        public abstract string SelectUserPasswords { get; }
        public abstract string GetUsersWithDefaultAdmin { get; }
        public abstract string GetDeviceUsersByLogins { get; }
        public abstract string GetDeviceUser { get; }
        #endregion

        #region Password policy
        public abstract string InsertOrUpdatePasswordPolicy { get; }
        public abstract string SelectPasswordPolicy { get; }
        #endregion

        #region Account lockout
        public abstract string InsertOrUpdateAccountLockout { get; }
        public abstract string SelectAccountLockout { get; }
        #endregion

        #region Network Group
        internal abstract string SelectNetworkGroups { get; }
        internal abstract string SaveNetworkGroup { get; }
        /// <summary>
        /// Unlike the other members, these two take the group ids, so the returned text can depend
        /// on which ids are given instead of binding them as a parameter.
        /// </summary>
        internal abstract string DeleteNetworkGroups(IEnumerable<uint> groupIds);
        internal abstract string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds);
        internal abstract string DeleteAllNetworkGroups { get; }
        #endregion

        #region ApplySetting
        internal abstract string SelectAuthenticationSetting { get; }
        internal abstract string InsertAuthenticationSetting { get; }
        internal abstract string UpdateAuthenticationSetting { get; }
        /// <summary>
        /// Save variants sit beside separate Insert and Update members, so a subclass provides
        /// every form and the caller chooses which one to run.
        /// </summary>
        internal abstract string SaveAuthenticationSetting { get; }
        internal abstract string DeleteAuthenticationSetting { get; }
        internal abstract string SelectNetworkGroupSetting { get; }
        internal abstract string InsertNetworkGroupSetting { get; }
        internal abstract string UpdateNetworkGroupSetting { get; }
        internal abstract string DeleteNetworkGroupSetting { get; }
        internal abstract string SaveNetworkGroupSetting { get; }
        internal abstract string SelectDeviceDomains { get; }
        internal abstract string InsertDeviceDomains { get; }
        internal abstract string DeleteDeviceDomains { get; }
        #endregion
    }
}
