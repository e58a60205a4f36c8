namespace VELRITIX.AccessDevice.NetworkGroupsController.Abstract
{
    using ModelHandling;
    using Models;

    /// <summary>
    /// Provides general methods for working of Network Groups on a device.
    /// </summary>
    public interface IPACController
    {
        /// <summary>
        /// The method gets model of Network Groups. For example: list of groups and device lock status.
        /// </summary>
        /// <returns>The model of Network Groups.</returns>
        PACModel GetModel();

        /// <summary>
        /// Reinitializes the cache of data and retrieves fresh data from the device.
        /// </summary>
        void Reinitialize();

        /// <summary>
        /// The method submits all pending changes to the Network Groups on the device.
        /// The device MUST be unlocked earlier.
        /// </summary>
        void Submit();

        /// <summary>
        /// The method locks the device settings relative to Network Groups.
        /// </summary>
        void LockSecurity();

        /// <summary>
        /// The method unlocks the device settings relative to Network Groups.
        /// </summary>
        void UnlockSecurity();

        /// <summary>
        /// Allows to ignore the device lock status.
        /// </summary>
        /// <param name="ignoreLock">If true — ignore lock, if false — consider the lock.</param>
        void SetIgnoreLock(bool ignoreLock);

        /// <summary>
        /// The method clears all pending operations without making changes on the device.
        /// </summary>
        void Clear();

        /// <summary>
        /// The method gets the number of network groups configured on the device.
        /// </summary>
        /// <returns>The number of groups.</returns>
        int GetGroupsCount();

        /// <summary>
        /// The method gets the group value by the group index.
        /// </summary>
        /// <param name="index">The index in the list of groups.</param>
        /// <param name="isToc">Specifies whether the given index is in terms of list of pending changes or not.</param>
        /// <returns>The value of the network group.</returns>
        GroupValue GetGroupByIndex(int index, bool isToc);
        
        /// <summary>
        /// Returns the group value by its id.
        /// </summary>
        /// <param name="id">The group id.</param>
        /// <returns>The group value.</returns>
        GroupValue GetGroup(int id);

        /// <summary>
        /// The method adds a new network group using the given settings.
        /// </summary>
        /// <param name="groupvalue">The new network group.</param>
        void AddNewGroup(GroupValue groupvalue);

        /// <summary>
        /// Add a new group and sends PrintOrCopy/Send permissions get queries.
        /// </summary>
        void AddNewGroupAndSendGet(GroupValue group);
        
        /// <summary>
        /// Adds a new group or modifies an existing group.
        /// </summary>
        /// <param name="group">The new group settings.</param>
        void AddNewOrEditExistingGroup(GroupValue group);

        /// <summary>
        /// The method removes the given network group from the device.
        /// </summary>
        /// <param name="group">The group to remove.</param>
        void RemoveGroup(GroupValue group);

        /// <summary>
        /// The method edits an existing network group.
        /// </summary>
        /// <param name="group">The changed group settings.</param>
        void EditGroup(GroupValue group);
        
        /// <summary>
        /// The method checks is the network group already added to the device or not.
        /// </summary>
        /// <param name="groupId">The group ID.</param>
        /// <returns>True if the group exists on the device and false otherwise.</returns>
        bool Exists(int groupId);

        /// <summary>
        /// The method gets the value of Network Groups security (is security on or off).
        /// </summary>
        /// <returns>The security value.</returns>
        SecurityValue GetSecurityValue();

        /// <summary>
        /// The method sets the value of Network Groups security (is security on or off).
        /// </summary>
        /// <param name="security">The security value.</param>
        /// <returns>Empty string if everything is ok, otherwise — error message.</returns>
        string SetSecurityValue(SecurityValue security);

        /// <summary>
        /// Gets the security model.
        /// </summary>
        /// <returns>Security model.</returns>
        SecurityModel GetSecurityModel();

        /// <summary>
        /// Gets the security settings.
        /// </summary>
        /// <returns>Security settings.</returns>
        SecurityValue GetSettingsValue();

        /// <summary>
        /// Sets the security settings.
        /// </summary>
        /// <param name="security">Security settings.</param>
        void SetSettingsValue(SecurityValue security);
        
        /// <summary>
        /// Gets the groups authorization state (enabled or disabled).
        /// </summary>
        /// <returns>True if the groups are enabled and false otherwise.</returns>
        bool GetGroupAuthorizationOnOff();

        /// <summary>
        /// Sets the groups authorization state (enabled or disabled).
        /// </summary>
        /// <param name="value">True turns the groups on, and false turns them off.</param>
        void SetGroupAuthorizationOnOff(bool value);

        /// <summary>
        /// Has no summary; from its name and the DeepSleepMode error code, it appears to be called
        /// before querying a sleeping device.
        /// </summary>
        void WakeUp();

        /// <summary>
        /// Determines whether the device fax is installed or not.
        /// </summary>
        /// <returns>
        /// True or false.
        /// </returns>
        bool IsFaxInstalled();

        /// <summary>
        /// Converts int values to uint OIDs.
        /// </summary>
        /// <param name="value">The int value.</param>
        /// <returns>The uint value.</returns>
        uint IntToUInt(int value);

        /// <summary>
        /// Converts uint OIDs to int values.
        /// </summary>
        /// <param name="value">The uint value.</param>
        /// <returns>The int value.</returns>
        int UIntToInt(uint value);
    }
}
