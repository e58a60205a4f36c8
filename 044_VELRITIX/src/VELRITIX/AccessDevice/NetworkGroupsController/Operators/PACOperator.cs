/*
 * Reads and writes network user groups and user-authentication settings on a device over SNMP,
 * using the Send... helpers inherited from the base class. The group operations work on a cached
 * mapping that InitialLoad builds by walking the device's group table from index 1, pairing each
 * contiguous position with a device index and a group ID. GetGroupTOCByIndex, GetGroupsCount and
 * Clear rely on that cache, so InitialLoad must run first, and Clear rebuilds it afterwards.
 * AddGroup creates a group by ID, finds the device slot that now holds that ID, and fills the slot
 * through WriteGroup, which uses the same OIDs field for field as ReadGroup. GetSettingsValue and
 * SetSettingsValue handle each authentication setting only where the current authentication model
 * allows it. The first throws on any out-of-range reply; the second records device failures in a
 * per-setting result list rather than throwing.
 */
using AuthSettings;
using VELRITIX.AccessDevice.DeviceController.ApplicationProtocols.SnmpEx;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRITIX.AccessDevice.NetworkGroupsController.Operators;

/// <summary>
/// A class to send requests to a device via SNMP protocol
/// </summary>
internal sealed class PACOperator : BaseOperator
{
    #region Constants

    /// <summary>
    /// These two codes are shared by the permit/prohibit switches below, where 1 permits and 2
    /// prohibits. They encode the writes for PermitUnknownJob, KeyboardLogin and PasswordLogin, and
    /// they decode the PasswordLogin reply.
    /// </summary>
    private const int Permit = 1;
    private const int Prohibit = 2;

    #endregion
    #region Fields

    private readonly ILogger _logger;

    /// <summary>
    /// A dictionary of network users' group indices in sorted order
    ///</summary>
    private Dictionary<int, int> _dictGroupsIndices;

    /// <summary>
    /// A dictionary of network users' group identifiers in sorted order
    /// </summary>
    private Dictionary<int, uint> _dictGroupsIDs;

    /// <summary>
    /// Supplies CurrentModel. Its flags and non-null names decide which authentication settings
    /// GetSettingsValue and SetSettingsValue read or write, and it is consulted again for every
    /// single setting.
    /// </summary>
    private readonly SnmpAuthenticationSettingsController _snmpAuthenticationController;

    #endregion
    #region Constructors

    /// <summary>
    /// Creates an instance of <see cref="PACOperator"/> group controller
    /// </summary>
    /// <param name="secOp">A security operator</param>
    /// <param name="snmpController">An low-level SNMP device access object</param>
    /// <param name="snmpAuthenticationController">A low-level SNMP authentication settings access object</param>
    /// <param name="logger">The logger</param>
    public PACOperator(SecurityOperator secOp, SnmpPACController snmpController, SnmpAuthenticationSettingsController snmpAuthenticationController, ILogger logger) : base(snmpController)
    {
        // Only the authentication controller and the logger are stored here. The SNMP controller
        // goes to the base class and is reached below through SnmpController.
        _snmpAuthenticationController = snmpAuthenticationController;
        _logger = logger;
    }

    #endregion
    #region Public methods

    /// <summary>
    /// Gets maximal possible groups count
    /// </summary>
    /// <returns>maximal possible groups count</returns>
    public int GetMaxGroupsCount()
    {
        _logger.LogDebug("GetMaxGroupsCount() started");

        // Falls back to 20 groups when no SNMP controller is attached; otherwise the device
        // model's MaxGroups is used. InitialLoad and GetIndexById scan one index past this count,
        // e.g. 21 table indices with the fallback.
        var res = 20;
        if (SnmpController is not null)
        {
            // The model is queried on every call, and nothing is cached here.
            res = SnmpController.GetModel().MaxGroups;
        }

        _logger.LogDebug($"GetMaxGroupsCount() returned {res}");

        return res;
    }

    /// <summary>
    /// Creates a dictionary of network users' group indices and identifiers
    /// </summary>
    /// <returns><c>True</c> if the dictionaries succesfully were created;
    /// otherwise returns <c>false</c></returns>
    public bool InitialLoad()
    {
        _logger.LogDebug("InitialLoad() started");

        // Both caches are replaced with new dictionaries rather than cleared, so a reload after
        // Clear starts from empty. They share the 0-based key j, so every key present in one is
        // present in the other.
        _dictGroupsIndices = new Dictionary<int, int>();
        _dictGroupsIDs = new Dictionary<int, uint>();

        var j = 0;
        // The scan covers device indices 1 through MaxGroups + 1, e.g. indices 1..21 when the
        // limit is 20.
        var maxgrp = GetMaxGroupsCount() + 1;
        for (int i = 1; i <= maxgrp; i++)
        {
            // A negative reply ends the scan at the first unreadable index, so groups are taken as
            // one contiguous run starting at index 1. For example, if indices 1, 2 and 3 answer
            // and index 4 fails, keys 0..2 map to device indices 1..3.
            var id = SendGetUIntMessage(SnmpOids.GroupNameOid(i));
            if (id < 0)
            {
                break;
            }
            _dictGroupsIndices.Add(j, i);
            // The uint cast happens only after the sign check, so only non-negative replies are
            // stored as IDs.
            _dictGroupsIDs.Add(j, (uint)id);
            j++;
        }

        _logger.LogDebug("InitialLoad() finished");
        // Every path that completes returns true; if the very first read fails, both caches are
        // simply left empty.
        return true;
    }

    /// <summary>
    /// Clears network users' groups
    /// </summary>
    public void Clear()
    {
        _logger.LogDebug("Clear() started");
        var total_deleted_count = 0;
        var total_err_count = 0;
        // Walks the cache built by InitialLoad, so InitialLoad must have run first. Each delete is
        // addressed by group ID, not by table index.
        foreach (var p in _dictGroupsIDs)
        {
            // Skips device index 1, the Other group that DeleteGroup also refuses, and any entry
            // whose ID is 0.
            if (_dictGroupsIndices[p.Key] != 1 &&
                p.Value != 0)
            {
                _logger.LogDebug($"Clear(): Trying to delete group: id = {p.Value}, index = {_dictGroupsIndices[p.Key]}");

                // Sends the group's ID, reinterpreted as a signed int, to the same delete OID
                // DeleteGroup uses. A failed set is counted but does not stop the loop.
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.4.0", UIntToInt(p.Value));

                _logger.LogDebug($"Clear(): Delete group result = {result}");
                
                if (!result)
                {
                    total_err_count++;
                }
                // Counts every attempt, failed or not, so the logged total already includes the
                // error count.
                total_deleted_count++;
            }
        }
        // Rebuilds both caches once all deletes are done, so positions and indices reflect what
        // remains on the device.
        InitialLoad();
        _logger.LogDebug($"Clear() finished. Total deleted groups count = {total_deleted_count}, including erorrs count = {total_err_count}");
    }

    /// <summary>
    /// Gets the count of network users' groups
    /// </summary>
    /// <returns>The count of network users' groups</returns>
    public int GetGroupsCount()
    {
        var res = 0;
        // Returns 0 before InitialLoad has built the cache, instead of failing.
        if (_dictGroupsIndices is not null)
        {
            res = _dictGroupsIndices.Count;
        }

        _logger.LogDebug($"GetGroupsCount() returned {res}");

        return res;
    }

    /// <summary>
    /// Gets a network users' group by a specified index
    /// </summary>
    /// <param name="index">An index of a group which should be returned</param>
    /// <param name="isTOC">It returns the values for Scan to Media only</param>
    /// <returns>A network users' group of <see cref="GroupValue"/> type</returns>
    public GroupValue GetGroupTOCByIndex(int index, bool isTOC)
    {
        _logger.LogDebug($"GetGroupByIndex({index}) started");

        var realgrpindex = -1;
        // index is a 0-based cache position, translated here to a device table index; the cache
        // must already be loaded by InitialLoad. Position 0, when present, is always device index
        // 1 (the Other group), because the scan starts at 1 and stops at the first gap.
        if (_dictGroupsIndices.TryGetValue(index, out realgrpindex))
        {
            _logger.LogDebug($"GetGroupByIndex(): Real group index = {realgrpindex}");
            // The catch only rethrows, so exceptions from ReadGroup reach the caller unchanged.
            try
            {
                return ReadGroup(realgrpindex, isTOC);
            }
            catch(Exception)
            {
                throw;
            }
        }

        // Reached for any position not in the cache, including negative positions and positions at
        // or beyond GetGroupsCount().
        _logger.LogError("GetGroupByIndex(): Can not find real group index");

        throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupNotFound);
    }

    /// <summary>
    /// Gets a network users' group by a specified index
    /// </summary>
    /// <param name="index">An index of a group which should be returned</param>
    /// <returns>A network users' group of <see cref="GroupValue"/> type</returns>
    public GroupValue GetGroup(int index)
    {
        _logger.LogDebug($"GetGroup({index}) started");
        try
        {
            // Unlike GetGroupTOCByIndex, index is passed straight through as the device table
            // index. There is no cache lookup, and all supported permission fields are read.
            return ReadGroup(index, false);
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Edits a network users' group
    /// </summary>
    /// <param name="groupvalue">A network users' group</param>
    public void EditGroup(GroupValue groupvalue)
    {
        _logger.LogDebug($"EditGroup({groupvalue.Index}) started");

        // Writes to groupvalue.Index exactly as given, so the caller must supply a device table
        // index. For index 1, WriteGroup leaves the ID and name untouched.
        WriteGroup(groupvalue.Index, groupvalue);
    }

    /// <summary>
    /// Deletes a network users' group
    /// </summary>
    /// <param name="groupvalue">A network users' group which should be deleted from the device</param>
    public void DeleteGroup(GroupValue groupvalue)
    {
        _logger.LogDebug($"DeleteGroup({groupvalue.Id}) started");

        // The Other group is refused before any device traffic takes place.
        if (groupvalue.IsOther)
        {
            throw new PACControllerException(NetworkGroupErrorCode.CannotDeleteOtherGroup);
        }

        // Deletion is addressed by ID, not by index. The cache built by InitialLoad is not updated
        // here.
        var result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.4.0", UIntToInt(groupvalue.Id));

        _logger.LogDebug($"DeleteGroup(): success = {result}");
        if (!result)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }
        _logger.LogDebug($"DeleteGroup() finished");
    }

    /// <summary>
    /// Checks group exists
    /// </summary>
    /// <param name="groupId">Group ID</param>
    /// <returns>Yes - exists, No - not exists</returns>
    public bool Exists(int groupId)
    {
        // A successful set on this OID is taken to mean the ID is free, and the method returns
        // false; a rejected set returns true.
        return !SendSetMessage(".1.3.6.1.4.1.1347.42.27.8.0", groupId);
    }

    /// <summary>
    /// Adds a new network users' group
    /// </summary>
    /// <param name="groupvalue">A new network users' group</param>
    /// <param name="overwriteIfExists">True - overwrite group if exists</param>
    public void AddGroup(GroupValue groupvalue, bool overwriteIfExists)
    {
        _logger.LogDebug($"AddGroup(groupvalue, {overwriteIfExists}) started");

        bool result;
        // With overwriteIfExists the three checks below are skipped and a rejected create is
        // tolerated. An existing group with the same ID is then located by GetIndexById and
        // overwritten by WriteGroup.
        if (!overwriteIfExists)
        {
            if (groupvalue.IsOther)
            {
                throw new PACControllerException(NetworkGroupErrorCode.OtherGroupAlreadyExists);
            }

            // Reads the current group count from the device. At or above the model's MaxGroups,
            // e.g. 20 of 20, the add is refused before anything is written.
            var cur = SendGetIntMessage(".1.3.6.1.4.1.1347.42.27.7.0");
            if (cur >= SnmpController.GetModel().MaxGroups)
            {
                throw new PACControllerException(NetworkGroupErrorCode.MaxGroupCountHasBeenReached, $"The maximum number of {GetMaxGroupsCount()} groups has been reached.");
            }

            // IDs travel over SNMP as signed ints; e.g. ID 4294967295 is sent as -1.
            var id = UIntToInt(groupvalue.Id);
            if (Exists(id))
            {
                throw new PACControllerException(NetworkGroupErrorCode.GroupWithSpecifiedIdAlreadyExists, $"Cannot add group. Group with '{groupvalue.Id}' ID already exists.");
            }
        }

        // Only the ID is sent to create the group, so the table slot holding it is found
        // afterwards by scanning.
        result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.3.0", UIntToInt(groupvalue.Id));

        _logger.LogDebug($"AddGroup(): Adding new group to device with ID = '{UIntToInt(groupvalue.Id)}': result = {result}");

        if (!result && !overwriteIfExists)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }

        // GetIndexById returns the matching device index (1 or more). It returns -1 when a read
        // failed before any match, and -2 when every scanned index answered but none matched.
        groupvalue.Index = GetIndexById(groupvalue.Id);

        _logger.LogDebug($"AddGroup(): GetIndexByID(groupvalue.Id) = {groupvalue.Index}");

        // -2 is reported as the group limit, since every slot in the scanned range was readable
        // and none carried this ID.
        if (groupvalue.Index == -2)
        {
            throw new PACControllerException(NetworkGroupErrorCode.MaxGroupCountHasBeenReached, $"The maximum number of {GetMaxGroupsCount()} groups has been reached.");
        }

        // Any other non-positive index, in practice -1, means the new ID could not be located.
        if (groupvalue.Index <= 0)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse, "Unexpected response from the device.");
        }

        // Fills permissions, ID and name at the located slot. WriteGroup throws if any single set
        // fails, and by then the group has already been created on the device.
        WriteGroup(groupvalue.Index, groupvalue);

        // result here is the create outcome. It can be false when overwriteIfExists allowed an ID
        // that already existed.
        _logger.LogDebug($"AddGroup() returned {result}");
    }

    /// <summary>
    /// Gets Network User Authentication setting
    /// </summary>
    /// <returns>Network User Authentication setting</returns>
    public bool GetGroupAuthorizationEnable()
    {
        _logger.LogDebug("GetGroupAuthorizationEnable() started");
        // Only a reply of 1 counts as enabled; 0, any other value and a negative failure reply all
        // read as false.
        var res = SendGetIntMessage(".1.3.6.1.4.1.1347.42.27.1.0") == 1;

        _logger.LogDebug($"GetGroupAuthorizationEnable() returned {res}");
        return res;
    }

    /// <summary>
    /// Sets Network User Authentication setting
    /// </summary>
    /// <param name="value">Network User Authentication setting</param>
    public void SetGroupAuthorizationEnable(bool value)
    {
        _logger.LogDebug($"SetGroupAuthorizationEnable({value}) started");
        // Encoded as 1 or 0, matching the == 1 test in GetGroupAuthorizationEnable.
        var iValue = value ? 1 : 0;
        var result = SendSetMessage(".1.3.6.1.4.1.1347.42.27.1.0", iValue);

        _logger.LogDebug($"SetGroupAuthorizationEnable(): result = {result}");

        if (!result)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }
        _logger.LogDebug($"SetGroupAuthorizationEnable() finished");
    }

    /// <summary>
    /// Checks optional fax is installed
    /// </summary>
    /// <returns>Yes - installed, No - not installed</returns>
    public bool IsFaxInstalled()
    {
        // Reads the entry at sub-index 4 under this OID, and any non-empty reply counts as
        // installed.
        var val = SendGetMessage("1.3.6.1.4.1.1347.45.8.1.1.13", 4);
        return ! string.IsNullOrEmpty(val);
    }

    /// <summary>
    /// Gets authentication settings from the device
    /// </summary>
    /// <returns><see cref="SecurityValue"/> instance</returns>
    /// <exception cref="PACAuthenticationException"></exception>
    public SecurityValue GetSettingsValue()
    {
        _logger.LogDebug($"GetSettingsValue() started");
        // Settings the model does not allow keep the defaults of a newly created SecurityValue.
        var res = new SecurityValue();

        #region AD Groups

        // Every block below is gated by CurrentModel: a true flag or a non-null name turns on the
        // read for that setting. An integer reply outside its accepted values throws
        // PACAuthenticationException and abandons the whole read.
        if (_snmpAuthenticationController.CurrentModel.AllowObtainNetworkUserProperty)
        {
            var obtainint = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.1.0");
            // A negative reply signals a failed read. Any non-negative value other than 1 reads as
            // false.
            if (obtainint < 0)
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }
            res.ObtainNetworkUserProperty = obtainint == 1;

            _logger.LogDebug($"GetSettingsValue(): enable(int) = {obtainint}, enable(bool) = {res.ObtainNetworkUserProperty}");
        }

        #endregion
        #region LDAP

        if (_snmpAuthenticationController.CurrentModel.LdapServerName is not null)
        {
            res.LdapServerName = SendGetMessage(".1.3.6.1.4.1.1347.42.26.2.1.0");
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLdapPortNumber)
        {
            res.LdapPortNumber = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.2.0");
            // Accepts the TCP port range 1..65535, so 0 or a negative failure reply throws.
            if (res.LdapPortNumber < 1 || res.LdapPortNumber > 65535)
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLdapEncryption)
        {
            var encryption = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.3.0");
            // Device codes 0, 1 and 2 map to OFF, LDAPoverSSL and LDAPv3TLS; any other code
            // throws. SetSettingsValue writes the same codes back.
            if (encryption == 0)
            {
                res.LdapEcryption = LdapEncryption.OFF;
            }
            else if (encryption == 1)
            {
                res.LdapEcryption = LdapEncryption.LDAPoverSSL;
            }
            else if (encryption == 2)
            {
                res.LdapEcryption = LdapEncryption.LDAPv3TLS;
            }
            else
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }

            _logger.LogDebug($"GetSettingsValue(): encryption(int) = {encryption}, encryption = {res.LdapEcryption}");
        }

        if (_snmpAuthenticationController.CurrentModel.AllowSearchTimeout)
        {
            res.SearchTimeout = SendGetIntMessage(".1.3.6.1.4.1.1347.42.26.2.4.0");
            // The accepted timeout range is 5..255 inclusive, so e.g. 4 or 256 throws.
            if (res.SearchTimeout < 5 || res.SearchTimeout > 255)
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }
        }

        #endregion
        #region Alternative User Name

        if (_snmpAuthenticationController.CurrentModel.Name1Name is not null)
        {
            // The three alternative-name attributes share one OID column and differ only by the
            // trailing sub-index 1, 2 or 3. SetSettingsValue writes them with the same
            // sub-indices.
            res.Name1 = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 1);
        }

        if (_snmpAuthenticationController.CurrentModel.Name2Name is not null)
        {
            res.Name2 = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 2);
        }

        if (_snmpAuthenticationController.CurrentModel.EmailName is not null)
        {
            res.EmailAddress = SendGetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", 3);
        }
        #endregion
        #region User Authentication

        if (_snmpAuthenticationController.CurrentModel.AllowPermitUnknownJob)
        {
            var permitUnknownJobint = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.2.0");
            // Uses the Permit/Prohibit encoding: 1 becomes true, 2 becomes false, and anything
            // else throws.
            if (permitUnknownJobint == 1 ||
                permitUnknownJobint == 2)
            {
                res.PermitUnknownJob = permitUnknownJobint == 1;
            }
            else
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }

            _logger.LogDebug($"GetSettingsValue(): PermitUnknownJob(int) = {permitUnknownJobint}, PermitUnknownJob = {res.PermitUnknownJob}");
        }

        if (_snmpAuthenticationController.CurrentModel.ServerName is not null)
        {
            res.ServerName = SendGetMessage("1.3.6.1.4.1.1347.42.24.3.4.0");
        }

        if (_snmpAuthenticationController.CurrentModel.DomainName is not null)
        {
            // The one domain read from the device fills slot 0 of the list, and slot 0 is made the
            // default. The list is then padded with empty strings to exactly 10 entries.
            res.DomainName = SendGetMessage("1.3.6.1.4.1.1347.42.24.3.3.0");
            res.DomainNamesList = new List<string>();
            res.DomainNamesList.Add(res.DomainName);
            res.DefaultDomainNameIndex = 0;
            while (res.DomainNamesList.Count < 10)
            {
                res.DomainNamesList.Add(String.Empty);
            }
        }

        // Read when the port is either required (AllowPortNumber) or optional
        // (AllowPortNumberPossible). The two cases differ only in how a failed read is treated.
        if (_snmpAuthenticationController.CurrentModel.AllowPortNumber || _snmpAuthenticationController.CurrentModel.AllowPortNumberPossible)
        {
            res.PortNumber = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.5.0");
            // A negative reply marks the port unavailable. On an optional-port model the port
            // becomes null; otherwise the read throws.
            if (res.PortNumber < 0)
            {
                res.PortNumberAvailable = false;
                if (!_snmpAuthenticationController.CurrentModel.AllowPortNumberPossible)
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                res.PortNumber = null;
            }
            else
            {
                // A device reply of 0 is replaced by 9093 before the range check, so 0 never
                // reaches the caller.
                if (res.PortNumber == 0)
                    res.PortNumber = 9093;
                if (res.PortNumber < 1 || res.PortNumber > 65535)
                {
                    throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
                }
                res.PortNumberAvailable = true;
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowEnableUserLogin)
        {
            // Device codes map as follows: 1 is Off, 4 is Local, 2 is Network with NTLM, 3 is
            // Network with Kerberos, and 5 or 6 is Network with Account_Agency. Any other value
            // throws, and ServerType is set only for the Network codes.
            var val = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.1.0");
            if (val == 1)
            {
                res.AuthenticationType = AuthenticationType.Off;
            }
            else if (val == 4)
            {
                res.AuthenticationType = AuthenticationType.Local;
            }
            else if (val == 2 || val == 3 ||
                     val == 6 || val == 5)
            {
                res.AuthenticationType = AuthenticationType.Network;

                if (val == 2)
                {
                    res.ServerType = ServerType.Net_NTLM;
                }
                else if (val == 3)
                {
                    res.ServerType = ServerType.Net_Kerberos;
                }
                else
                {
                    res.ServerType = ServerType.Account_Agency;
                }
            }
            else
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }

            _logger.LogDebug($"GetSettingsValue(): val(int) = {val}, AuthenticationType = {res.AuthenticationType}, ServerType = {res.ServerType}");
        }

        // IsICCardActivated is reset first and set to true only when the keyboard-login reply is a
        // valid 1 or 2. A model without keyboard login therefore always reports false.
        res.IsICCardActivated = false;
        if (_snmpAuthenticationController.CurrentModel.AllowKeyboardLogin)
        {
            var keyboardLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1");
            // Unlike the blocks above, an unexpected value here does not throw. KeyboardLogin
            // becomes null and IsICCardActivated stays false.
            if (keyboardLogin == 1 || keyboardLogin == 2)
            {
                res.KeyboardLogin = keyboardLogin == 1;
                res.IsICCardActivated = true;
            } else
            {
                res.KeyboardLogin = null;
            }
            _logger.LogDebug($"GetSettingsValue(): KeyboardLogin(int) = {keyboardLogin}, KeyboardLogin = {res.KeyboardLogin}");
        }

        if (_snmpAuthenticationController.CurrentModel.AllowPasswordLogin)
        {
            var passwordLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1");
            // Prohibit (2) maps to OFF and Permit (1) maps to USE_PASSWORD. Any other reply,
            // including a negative one, leaves PasswordLogin null instead of throwing.
            switch (passwordLogin)
            {
                case Prohibit:
                    res.PasswordLogin = ICcardLoginTypes.OFF;
                    break;
                case Permit:
                    res.PasswordLogin = ICcardLoginTypes.USE_PASSWORD;
                    break;
                default:
                    res.PasswordLogin = null;
                    break;
            }

            _logger.LogDebug($"GetSettingsValue(): PasswordLogin(int) = {passwordLogin}, PasswordLogin = {res.PasswordLogin}");
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLocalAuthorization)
        {
            var localAuthorization = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.6.0");
            // Only 0 and 1 are accepted here and in SimpleLogin below, since these are 0/1
            // switches rather than the 1/2 Permit/Prohibit encoding.
            if (localAuthorization == 0 || localAuthorization == 1)
            {
                res.LocalAuthorization = localAuthorization == 1;
            }
            else
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }

            _logger.LogDebug($"GetSettingsValue(): LocalAuthorization(int) = {localAuthorization}, LocalAuthorization = {res.LocalAuthorization}");
        }

        if (_snmpAuthenticationController.CurrentModel.AllowSimpleLogin)
        {
            var simpleLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.7.0");
            if (simpleLogin == 0 || simpleLogin == 1)
            {
                res.SimpleLogin = simpleLogin == 1;
            }
            else
            {
                throw new PACAuthenticationException(NetworkGroupErrorCode.CannotReadAuthenticationSettings);
            }

            _logger.LogDebug($"GetSettingsValue(): SimpleLogin(int) = {simpleLogin}, SimpleLogin = {res.SimpleLogin}");
        }

        #endregion

        _logger.LogDebug($"PACOperator.GetSettingsValue(): settingsValue:", res);
        _logger.LogDebug($"GetSettingsValue() finished");

        return res;
    }

    /// <summary>
    /// Sets authentication settings on the device
    /// </summary>
    /// <param name="value">Authentication settings to write</param>
    /// <returns>Result</returns>
    public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue value)
    {
        // Adds one entry for each setting that is attempted, or skipped as unsupported. Settings
        // the model disallows, or that are left null in value, produce no entry. Device failures
        // become Error entries rather than exceptions, so later settings are still written after
        // an earlier one fails.
        var ret = new List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>>();

        _logger.LogDebug($"SetSettingsValue({value}) started");
        // error_cnt and disable_text only feed the final debug log. The returned list is the
        // caller's record of which settings failed.
        var error_cnt = 0;
        var disable_text = new StringBuilder();

        #region User Authentication
        if (_snmpAuthenticationController.CurrentModel.AllowEnableUserLogin)
        {
            if (value.AuthenticationType is not null)
            {
                var val = 0;
                // The inverse of the mapping in GetSettingsValue, except that Account_Agency is
                // always written as 6, although 5 is also read back as Account_Agency.
                if (value.AuthenticationType == AuthenticationType.Off)
                {
                    val = 1;
                }
                else if (value.AuthenticationType == AuthenticationType.Local)
                {
                    val = 4;
                }
                else if (value.AuthenticationType == AuthenticationType.Network)
                {
                    if (value.ServerType == ServerType.Net_Kerberos)
                    {
                        val = 3;
                    }
                    else if (value.ServerType == ServerType.Net_NTLM)
                    {
                        val = 2;
                    }
                    else if (value.ServerType == ServerType.Account_Agency)
                    {
                        val = 6;
                    }
                }
                var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.1.0", val);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("AuthenticationType+ServerType,");
                }

                // Value records only the requested authentication type, even though the server
                // type was folded into the same device code.
                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.AuthenticationType,
                    Value = value.AuthenticationType.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        // A string setting is written only when the model names it and the caller supplied a
        // value. An empty string counts as supplied and is written.
        if (_snmpAuthenticationController.CurrentModel.ServerName is not null &&
            value.ServerName is not null)
        {
            var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.4.0", value.ServerName);
            if (!result)
            {
                error_cnt++;
                disable_text.AppendLine("ServerName,");
            }

            ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
            {
                Id = SecurityValueSettings.ServerName,
                Value = value.ServerName,
                Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
            });
        }

        if (_snmpAuthenticationController.CurrentModel.DomainName is not null &&
            value.DomainName is not null)
        {
            var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.3.0", value.DomainName);
            if (!result)
            {
                error_cnt++;
                disable_text.AppendLine("DomainName,");
            }

            ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
            {
                Id = SecurityValueSettings.DomainName,
                Value = value.DomainName,
                Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
            });
        }

        if (_snmpAuthenticationController.CurrentModel.AllowPortNumber || _snmpAuthenticationController.CurrentModel.AllowPortNumberPossible)
        {
            if (value.PortNumber is not null)
            {
                // The current port is read first as a probe. On an optional-port model a negative
                // reply means the setting is absent, so the write is skipped and reported as
                // Notsupported; on a required-port model the write is attempted regardless.
                var buf = SendGetIntMessage("1.3.6.1.4.1.1347.42.24.3.5.0");
                if (buf < 0 && _snmpAuthenticationController.CurrentModel.AllowPortNumberPossible)
                {
                    _logger.LogDebug($"SetSettingsValue(): PortNumber setting is skipped: portNumber = {buf}");

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.PortNumber,
                        Value = value.PortNumber.Value.ToString(),
                        Result = DeviceSettingSetStatus.Notsupported
                    });
                }
                else
                {
                    // The port is written as given. The 1..65535 check and the 0-to-9093
                    // substitution apply only when reading.
                    var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.5.0", value.PortNumber.Value);
                    if (!result)
                    {
                        error_cnt++;
                        disable_text.AppendLine("PortNumber");
                    }

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.PortNumber,
                        Value = value.PortNumber.Value.ToString(),
                        Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                    });
                }
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowPermitUnknownJob)
        {
            if (value.PermitUnknownJob is not null)
            {
                // true is written as Permit (1) and false as Prohibit (2), the same codes
                // GetSettingsValue decodes.
                var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.2.0", value.PermitUnknownJob.Value ? Permit : Prohibit);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("PermitUnknownJob,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.PermitUnknownJob,
                    Value = value.PermitUnknownJob.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }
        #endregion
        #region AD Groups

        if (_snmpAuthenticationController.CurrentModel.AllowObtainNetworkUserProperty)
        {
            if (value.ObtainNetworkUserProperty is not null)
            {
                // Written as 1 or 0, matching the read side, which treats only 1 as true.
                var val = value.ObtainNetworkUserProperty.Value == true ? 1 : 0;
                _logger.LogDebug($"SetSettingsValue(): ObtainNetworkUserProperty = {value.ObtainNetworkUserProperty} -> obtainInt(int) = {val}");
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.1.0", val);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("ObtainNetworkUserProperty,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.ObtainNetworkUserProperty,
                    Value = value.ObtainNetworkUserProperty.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }
        #endregion
        #region LDAP
        if (_snmpAuthenticationController.CurrentModel.LdapServerName is not null &&
            value.LdapServerName is not null)
        {
            var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.1.0", value.LdapServerName);
            if (!result)
            {
                error_cnt++;
                disable_text.AppendLine("LdapServerName,");
            }

            ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
            {
                Id = SecurityValueSettings.LdapServerName,
                Value = value.LdapServerName,
                Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
            });
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLdapPortNumber)
        {
            if (value.LdapPortNumber is not null)
            {
                // The port is written as given, and the device's acceptance of the set decides the
                // reported result.
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.2.0", (int)value.LdapPortNumber);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("LDAPPortNumber,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.LdapPortNumber,
                    Value = value.LdapPortNumber.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLdapEncryption)
        {
            if (value.LdapEcryption is not null)
            {
                // OFF, and any value not matched below, stays at code 0.
                var encryption = 0;
                if (value.LdapEcryption == LdapEncryption.LDAPoverSSL)
                {
                    encryption = 1;
                }
                else if (value.LdapEcryption == LdapEncryption.LDAPv3TLS)
                {
                    encryption = 2;
                }
                _logger.LogDebug($"SetSettingsValue(): LDAPEcryption = {value.LdapEcryption} -> encryption(int) = {encryption}");
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.3.0", encryption);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("LDAPEcryption,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.LdapEcryption,
                    Value = value.LdapEcryption.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowSearchTimeout)
        {
            if (value.SearchTimeout is not null)
            {
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.2.4.0", (int)value.SearchTimeout);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("SearchTimeout,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.SearchTimeout,
                    Value = value.SearchTimeout.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }
        #endregion
        #region Alternative User Name

        if (_snmpAuthenticationController.CurrentModel.Name1Name is not null &&
            value.Name1 is not null)
        {
            // The trailing argument selects sub-index 1, 2 or 3 under the shared alternative-name
            // OID, matching the reads in GetSettingsValue.
            var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.Name1, 1);
            if (!result)
            {
                error_cnt++;
                disable_text.AppendLine("Name1,");
            }

            ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
            {
                Id = SecurityValueSettings.Name1,
                Value = value.Name1,
                Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
            });
        }

        if (_snmpAuthenticationController.CurrentModel.Name2Name is not null &&
            value.Name2 is not null)
        {
            {
                var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.Name2, 2);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("Name2,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.Name2,
                    Value = value.Name2,
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        if (_snmpAuthenticationController.CurrentModel.EmailName is not null &&
            value.EmailAddress is not null)
        {
            var result = SendSetMessage(".1.3.6.1.4.1.1347.42.26.3.1.3", value.EmailAddress, 3);
            if (!result)
            {
                error_cnt++;
                disable_text.AppendLine("EmailAddress,");
            }

            ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
            {
                Id = SecurityValueSettings.EmailAddress,
                Value = value.EmailAddress,
                Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
            });
        }

        #endregion
        #region Not required properties

        if (_snmpAuthenticationController.CurrentModel.AllowKeyboardLogin)
        {
            if (value.KeyboardLogin is not null)
            {
                // This probe read decides whether to write: a negative reply means keyboard login
                // is not available on the device, so the write is skipped and reported as
                // Notsupported.
                var keyboardLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1");
                if(keyboardLogin < 0)
                {
                    _logger.LogDebug($"SetSettingsValue(): KeyboardLogin setting is skipped: keyboardLogin = {keyboardLogin}");

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.KeyboardLogin,
                        Value = value.KeyboardLogin.Value.ToString(),
                        Result = DeviceSettingSetStatus.Notsupported
                    });
                }
                else
                {
                    var result = SendSetMessage("1.3.6.1.4.1.1347.42.5.1.1.31.1", value.KeyboardLogin.Value ? Permit : Prohibit);
                    if (!result)
                    {
                        error_cnt++;
                        disable_text.AppendLine("KeyboardLogin,");
                    }

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.KeyboardLogin,
                        Value = value.KeyboardLogin.Value.ToString(),
                        Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                    });
                }
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowPasswordLogin)
        {
            if (value.PasswordLogin is not null)
            {
                // OFF writes Prohibit, while USE_PASSWORD and any other value write Permit.
                var passwordLogin = value.PasswordLogin switch
                {
                    //Key lock keyboard type OFF
                    ICcardLoginTypes.OFF => Prohibit,
                    //Key Lock Keyboard Type Use Password
                    ICcardLoginTypes.USE_PASSWORD => Permit,
                    _ => Permit,
                };
                // Probe read of the current password-login value, used the same way as the
                // keyboard-login probe above.
                var keyboardLogin = SendGetIntMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1");
                if(keyboardLogin < 0)
                {
                    _logger.LogDebug($"SetSettingsValue(): PasswordLogin setting is skipped: passwordLogin = {keyboardLogin}");

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.PasswordLogin,
                        Value = keyboardLogin.ToString(),
                        Result = DeviceSettingSetStatus.Notsupported
                    });
                } else
                {
                    var result = SendSetMessage("1.3.6.1.4.1.1347.42.5.1.1.30.1", passwordLogin);
                    if (!result)
                    {
                        error_cnt++;
                        disable_text.AppendLine("PasswordLogin,");
                    }

                    ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                    {
                        Id = SecurityValueSettings.PasswordLogin,
                        Value = keyboardLogin.ToString(),
                        Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                    });
                }
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowLocalAuthorization)
        {
            if (value.LocalAuthorization is not null)
            {
                // The nullable bool is unwrapped after the null check and written as 1 or 0.
                var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.6.0", (bool)value.LocalAuthorization ? 1 : 0);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("LocalAuthorization,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.LocalAuthorization,
                    Value = value.LocalAuthorization.Value.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        if (_snmpAuthenticationController.CurrentModel.AllowSimpleLogin)
        {
            if (value.SimpleLogin is not null)
            {
                var result = SendSetMessage("1.3.6.1.4.1.1347.42.24.3.7.0", (bool)value.SimpleLogin ? 1 : 0);
                if (!result)
                {
                    error_cnt++;
                    disable_text.AppendLine("SimpleLogin,");
                }

                ret.Add(new DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>()
                {
                    Id = SecurityValueSettings.SimpleLogin,
                    Value = value.SimpleLogin.ToString(),
                    Result = result ? DeviceSettingSetStatus.Success : DeviceSettingSetStatus.Error
                });
            }
        }

        #endregion

        // Debug log only; nothing here changes the returned list.
        _logger.LogDebug($"SetSettingsValue(): errorCount = {error_cnt}, error properties:\n{disable_text}");

        _logger.LogDebug($"SetSettingsValue() finished");
        return ret;
    }

    #endregion
    #region Private methods

    #region Groups

    /// <summary>
    /// Reads a network users' group from the device by a specified index
    /// </summary>
    /// <param name="index">index of the group to read</param>
    /// <param name="isTOC">It returns the values for Scan to Media only</param>
    /// <returns>A network users' group of <see cref="GroupValue"/> type</returns>
    private GroupValue ReadGroup(int index, bool isTOC)
    {
        _logger.LogDebug($"ReadGroup({index}, {isTOC}) started");

        // Id starts at 0, and index 1 marks the Other group, whose name is replaced after reading.
        var res = new GroupValue();
        res.Id = 0;
        res.IsOther = index == 1;
        res.Index = index;

        // All OIDs go out in one request. The order of this list decides where each value sits in
        // the reply array, and every lookup below finds its value by the OID's position here.
        var paramlist = new List<string>();
        paramlist.Add(SnmpOids.GroupNameOid(index));  // identifier
        paramlist.Add(SnmpOids.GroupAuthorizationOid(index)); // name
        // With isTOC only the ID and name are requested and parsed, so the permission fields keep
        // their GroupValue defaults.
        if (!isTOC)
        {
            paramlist.Add(SnmpOids.GroupMemberOid(index));
            // Each permission OID is added only when the model supports it. The parse below checks
            // the same flag, so it never looks up an OID that was not requested.
            if (SnmpController.GetModel().SupportPrintBlackAndWhite)
            {
                paramlist.Add(SnmpOids.GroupPrintPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportPrintFullColor)
            {
                paramlist.Add(SnmpOids.GroupCopyPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportCopyBlackAndWhite)
            {
                paramlist.Add(SnmpOids.GroupSendPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportCopySingleColor)
            {
                paramlist.Add(SnmpOids.GroupStoragePermissionOid(index));
            }
            if (SnmpController.GetModel().SupportCopyFullColor)
            {
                paramlist.Add(SnmpOids.GroupDuplexPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportFaxTx)
            {
                paramlist.Add(SnmpOids.GroupCombinePermissionOid(index));
            }
            if (SnmpController.GetModel().SupportSend)
            {
                paramlist.Add(SnmpOids.GroupEcoPrintPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportStoreInBox)
            {
                paramlist.Add(SnmpOids.GroupGuestPermissionOid(index));
            }
            if (SnmpController.GetModel().SupportStoringInMemory)
            {
                paramlist.Add(SnmpOids.GroupGuestPrintOid(index));
            }
            if (SnmpController.GetModel().SupportCopyDuplex)
            {
                paramlist.Add(SnmpOids.GroupGuestCopyOid(index));
            }
            if (SnmpController.GetModel().SupportCopyCombination)
            {
                paramlist.Add(SnmpOids.GroupGuestSendOid(index));
            }
            if (SnmpController.GetModel().SupportCopyEcoPrint)
            {
                paramlist.Add(SnmpOids.GroupGuestStorageOid(index));
            }
        }
        // errres follows the order of paramlist. An empty array is reported as UnknownError, and
        // that throw sits outside the try below, so it is not re-wrapped.
        var errres = SendGetMessage(paramlist);

        if (errres.Length == 0)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnknownError);
        }

        try
        {
            // The device returns the ID as a signed int; e.g. "-1" becomes 4294967295.
            res.Id = IntToUInt(int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupNameOid(index))]));
            res.Name = errres[paramlist.IndexOf(SnmpOids.GroupAuthorizationOid(index))];
            if (!isTOC)
            {
            // 0 marks an ordinary user and 1 an administrator. Any other value sets neither flag
            // and is only logged.
            var izr = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupMemberOid(index))]);
            if (izr == 0)
            {
                res.IsUser = true;
            }
            else if (izr == 1)
            {
                res.IsAdministrator = true;
            }
            else
            {
                _logger.LogDebug($"ReadGroup(): Attention! Returned value for access(int) = {izr}");
            }
            _logger.LogDebug($"ReadGroup(): access(int) = {izr}, IsUser = {res.IsUser}, IsAdmin = {res.IsAdministrator}");
            if (SnmpController.GetModel().SupportPrintBlackAndWhite)
            {
                // For these flags a device value of 0 means restricted, so 0 gives true.
                // WriteGroup writes the inverse: 0 for restricted, 1 for allowed.
                res.RestrPrintBlackAndWhite = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupPrintPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportPrintFullColor)
            {
                res.RestrPrintFullColor = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupCopyPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportCopyBlackAndWhite)
            {
                res.RestrCopyBlackAndWhite = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupSendPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportCopySingleColor)
            {
                res.RestrCopySingleColor = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupStoragePermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportCopyFullColor)
            {
                res.RestrCopyFullColor = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupDuplexPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportFaxTx)
            {
                res.RestrFaxTx = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupCombinePermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportSend)
            {
                res.RestrSend = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupEcoPrintPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportStoreInBox)
            {
                res.RestrStoreInBox = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupGuestPermissionOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportStoringInMemory)
            {
                res.RestrStoringInMemory = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupGuestPrintOid(index))]) == 0;
            }
            if (SnmpController.GetModel().SupportCopyDuplex)
            {
                // Duplex and EcoPrint use the opposite sense: 1 means restricted, and WriteGroup
                // writes 1 for true.
                res.RestrCopyPrintDuplex = (int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupGuestCopyOid(index))]) == 1);
            }
            if (SnmpController.GetModel().SupportCopyCombination)
            {
                // 0 is Off and 1 is 2-in-1 and 4-in-1 only; any other value falls through to
                // 4-in-1 only. WriteGroup writes 0, 1 or 2 for these three cases.
                var val = int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupGuestSendOid(index))]);
                if (val == 0)
                    res.RestrCopyPrintCombination = PrintCombinationRestriction.Off;
                else if (val == 1)
                    res.RestrCopyPrintCombination = PrintCombinationRestriction.Permit_2_1_and_4_1_only;
                else
                    res.RestrCopyPrintCombination = PrintCombinationRestriction.Permit_4_1_only;
            }
            if (SnmpController.GetModel().SupportCopyEcoPrint)
            {
                res.RestrCopyPrintEcoPrint = (int.Parse(errres[paramlist.IndexOf(SnmpOids.GroupGuestStorageOid(index))]) == 1);
            }
        }
            // Index 1 always gets the fixed Other name, overriding whatever name the device
            // returned.
            if (index == 1)
            {
                res.Name = GroupValue.PacGroupOther;
            }
        }
        catch (Exception e)
        {
            // Any parse or lookup failure becomes UnexpectedDeviceResponse, e.g. a non-numeric
            // reply or a reply array shorter than the request. The original exception is only
            // logged.
            _logger.LogError($"ReadGroup() has failed. Exception details: {e}");
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }

        _logger.LogDebug($"ReadGroup() returned {res}");

        return res;
    }

    /// <summary>
    /// Writes a network users' group to the device
    /// </summary>
    /// <param name="index">An index of the networke users' group which should be written</param>
    /// <param name="group">A network users' group</param>
    private void WriteGroup(int index, GroupValue group)
    {
        _logger.LogDebug($"WriteGroup({index}, group) started");
        // Every supported field is attempted even after a failure. Failures are counted and the
        // method throws once at the end, so fields set before or after a failed one stay written
        // on the device.
        var error_cnt = 0;
        var disable_text = new StringBuilder();

        // Only the administrator flag is sent: true writes 1 and false writes 0, and ReadGroup
        // reads 0 back as IsUser.
        if (!SendSetMessage(SnmpOids.GroupMemberOid(index), group.IsAdministrator ?  1 : 0))
        {
            error_cnt++;
            disable_text.Append("IsAdministrator,\n");
        }
        // Each permission uses the same OID and the same model flag as ReadGroup, so every field
        // round-trips through one OID.
        if (SnmpController.GetModel().SupportPrintBlackAndWhite)
        {
            if (!SendSetMessage(SnmpOids.GroupPrintPermissionOid(index), group.RestrPrintBlackAndWhite ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrPrintBlackAndWhite,\n");
            }
        }
        if (SnmpController.GetModel().SupportPrintFullColor)
        {
            if (!SendSetMessage(SnmpOids.GroupCopyPermissionOid(index), group.RestrPrintFullColor ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrPrintFullColor,\n");
            }
        }
        if (SnmpController.GetModel().SupportCopyBlackAndWhite)
        {
            if (!SendSetMessage(SnmpOids.GroupSendPermissionOid(index), group.RestrCopyBlackAndWhite ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrCopyBlackAndWhite,\n");
            }
        }
        if (SnmpController.GetModel().SupportCopySingleColor)
        {
            if (!SendSetMessage(SnmpOids.GroupStoragePermissionOid(index), group.RestrCopySingleColor ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrCopySingleColor,\n");
            }
        }
        if (SnmpController.GetModel().SupportCopyFullColor)
        {
            if (!SendSetMessage(SnmpOids.GroupDuplexPermissionOid(index), group.RestrCopyFullColor ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrCopyFullColor,\n");
            }
        }
        if (SnmpController.GetModel().SupportFaxTx)
        {
            if (!SendSetMessage(SnmpOids.GroupCombinePermissionOid(index), group.RestrFaxTx ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrFaxTx,\n");
            }
        }
        if (SnmpController.GetModel().SupportSend)
        {
            if (!SendSetMessage(SnmpOids.GroupEcoPrintPermissionOid(index), group.RestrSend ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrSend,\n");
            }
        }
        if (SnmpController.GetModel().SupportStoreInBox)
        {
            if (!SendSetMessage(SnmpOids.GroupGuestPermissionOid(index), group.RestrStoreInBox ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrStoreInBox,\n");
            }
        }
        if (SnmpController.GetModel().SupportStoringInMemory)
        {
            if (!SendSetMessage(SnmpOids.GroupGuestPrintOid(index), group.RestrStoringInMemory ? 0 : 1))
            {
                error_cnt++;
                disable_text.Append("RestrStoringInMemory,\n");
            }
        }
        if (SnmpController.GetModel().SupportCopyDuplex)
        {
            // The cast unwraps the flag before encoding 1 for restricted, the sense ReadGroup
            // expects for duplex.
            if (!SendSetMessage(SnmpOids.GroupGuestCopyOid(index), (bool)group.RestrCopyPrintDuplex ? 1 : 0))
            {
                error_cnt++;
                disable_text.Append("RestrCopyPrintDuplex,\n");
            }
        }
        if (SnmpController.GetModel().SupportCopyCombination)
        {
            // Off writes 0, Permit_2_1_and_4_1_only writes 1, and every other value writes 2.
            if (group.RestrCopyPrintCombination == PrintCombinationRestriction.Off)
            {
                if (!SendSetMessage(SnmpOids.GroupGuestSendOid(index), 0))
                {
                    error_cnt++;
                    disable_text.Append("RestrCopyPrintCombination,\n");
                }
            }
            else if (group.RestrCopyPrintCombination == PrintCombinationRestriction.Permit_2_1_and_4_1_only)
            {
                if (!SendSetMessage(SnmpOids.GroupGuestSendOid(index), 1))
                {
                    error_cnt++;
                    disable_text.Append("RestrCopyPrintCombination,\n");
                }
            }
            else
            {
                if (!SendSetMessage(SnmpOids.GroupGuestSendOid(index), 2))
                {
                    error_cnt++;
                    disable_text.Append("RestrCopyPrintCombination,\n");
                }
            }
        }
        if (SnmpController.GetModel().SupportCopyEcoPrint)
        {
            if (!SendSetMessage(SnmpOids.GroupGuestStorageOid(index), (bool)group.RestrCopyPrintEcoPrint ? 1 : 0))
            {
                error_cnt++;
                disable_text.Append("RestrCopyPrintEcoPrint,\n");
            }
        }

        // The Other group at index 1 keeps its device ID and name. For every other slot these two
        // are written last, after the permissions.
        if (index != 1) // other
        {
            // The ID is sent as a signed int; e.g. 2147483648 goes out as -2147483648.
            if (!SendSetMessage(SnmpOids.GroupNameOid(index), UIntToInt(group.Id)))
            {
                error_cnt++;
                disable_text.Append("Id,\n");
            }
            if (!SendSetMessage(SnmpOids.GroupAuthorizationOid(index), group.Name))
            {
                error_cnt++;
                disable_text.Append("Name,\n");
            }
        }
        _logger.LogDebug($"WriteGroup(): errorCount = {error_cnt}, error properties: {disable_text}");
        // A single failed set is enough to throw, and no earlier set is rolled back.
        if (error_cnt > 0)
        {
            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
        }
        _logger.LogDebug($"WriteGroup() finished");
    }
    #endregion

    #region Utilities

    /// <summary>
    /// Gets a network user's group index by the ID
    /// </summary>
    /// <param name="ID">An identifier of the group</param>
    /// <returns>An integer value - an index of the group</returns>
    private int GetIndexById(uint ID)
    {
        _logger.LogDebug($"GetIndexById({ID}) started");

        // Scans the same range as InitialLoad, device indices 1 through MaxGroups + 1, reading one
        // ID per index.
        var max_val = GetMaxGroupsCount() + 1;
        var i = 1;
        for (i = 1; i <= max_val; i++)
        {
            var id = SendGetUIntMessage(SnmpOids.GroupNameOid(i));
            // A negative reply stops the scan while i is still within range, which leads to -1
            // below.
            if (id < 0)
            {
                break;
            }
            // The first matching index wins if the same ID appears more than once.
            if (id == ID)
            {
                _logger.LogDebug($"GetIndexById(): returned {i}");
                return i;
            }
        }
        // i exceeds the range only when the loop ran to completion with no break and no match.
        // With a limit of 20, for example, max_val is 21, i ends at 22, and -2 is returned.
        if (i > max_val)
        {
            _logger.LogDebug($"GetIndexById(): (too many groups) i == {i}. Returned result -2");
            return -2;
        }

        _logger.LogDebug("GetIndexById() returned -1");
        return -1;
    }
    #endregion
    /// <summary>
    /// Converts a int value to uint
    /// </summary>
    /// <param name="value">A int value</param>
    /// <returns>An uint value</returns>
    public static uint IntToUInt(int value)
    {
        uint ret;
        // Non-negative values keep their value; negative values wrap into the upper half of the
        // uint range.
        if (value >= 0)
        {
            ret = (uint)value;
        }
        else
        {
            // The sum is computed in long arithmetic, so it cannot overflow before the cast. For
            // example, -1 gives 4294967295 - 1 + 1 = 4294967295, and int.MinValue gives
            // 2147483648, the same bit pattern the int already had.
            ret = (uint)(0xFFFFFFFF + value + 1);
        }
        return ret;
    }

    /// <summary>
    /// Converts a uint value to int
    /// </summary>
    /// <param name="value">A uint value</param>
    /// <returns>An int value</returns>
    public static int UIntToInt(uint value)
    {
        int ret;
        // Values up to int.MaxValue convert unchanged, and larger ones reuse the same 32 bits as a
        // negative int; e.g. 4294967295 becomes -1 and 2147483648 becomes int.MinValue. Together
        // with IntToUInt this round-trips every uint.
        if (value <= 0x7FFFFFFF)
        {
            ret = (int)value;
        }
        else
        {
            ret = unchecked((int)value);
        }
        return ret;
    }
    #endregion
}
