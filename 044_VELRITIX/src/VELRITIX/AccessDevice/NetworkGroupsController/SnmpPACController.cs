/*
 * Wraps one device's Network Groups (PAC) feature behind IPACController, with SNMP targets built
 * from a parameter Hashtable. Construction looks up the model in ModelRegistry, builds a
 * SecurityOperator and a WakeupOperator, and proves the credentials by unlocking and then
 * re-locking security before any PAC work is allowed. After that, each group operation runs the
 * same bracket: CheckBeforeOperation, UnlockSecurity, a call on the shared PACOperator, then
 * LockSecurity in a finally block. The _ignoreLock flag turns that check and the lock calls off as
 * a group. Reinitialize replaces the PACOperator.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.AccessDevice.NetworkGroupsController.Assets;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.AccessDevice.NetworkGroupsController.Models.Enums;
using VELRITIX.AccessDevice.NetworkGroupsController.Operators;
using System;
using System.Collections;
using AuthSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Target = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Target;

namespace VELRITIX.AccessDevice.NetworkGroupsController;

public class SnmpPACController : IPACController
{
    /// <summary>
    /// Static, so it is resolved from the IoC container once, when the type is first used, and
    /// shared by every instance and by the static helpers.
    /// </summary>
    private static readonly ILogger<SnmpPACController> _logger = IoC.Instance().Get<ILogger<SnmpPACController>>();
    private readonly Hashtable _parameters;
    private readonly WakeupOperator _wakeupOperator;
    private readonly PACModel _pacModel;
    private readonly SecurityOperator _securityOperator;
    /// <summary>
    /// Not readonly because Reinitialize swaps in a new operator; every later call goes to the
    /// replacement.
    /// </summary>
    private PACOperator _pacOperator;
    /// <summary>
    /// Defaults to false, so the constructor's check and its unlock/lock always run, since
    /// SetIgnoreLock can only be called afterwards.
    /// </summary>
    private bool _ignoreLock;
    private SecurityValue _securityValue = new();
    private readonly SecurityModel _securityModel = new();

	public SnmpPACController(Hashtable parameters, string realModelName, string[] credentials,
		AdaptorParams adaptorParams)
	{
		_parameters = parameters;
		var models = ModelRegistry.GetInstance();
		_pacModel = models.GetModelCatalog().GetModel(realModelName);

		// A model missing from the catalog means the device has no Network Groups support, so
		// construction stops before any device traffic.
		if (_pacModel == null)
		{
			_logger.LogError($"SNMPPACControlle.SNMPPACController() cannot find model, possible this model does not support PAC realModelName = {realModelName}, modelName = {realModelName}");
			throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupsNotSupported, $"Device {realModelName} does not support Network Groups.");
		}

		// INIT SecurityOperation
		_securityOperator = new SecurityOperator(credentials, adaptorParams.AdaptorLoginParams.IsLocalAuthentication, this);
		// The security operator needs its SNMP target before UnlockSecurity below sends anything.
		SetOperatorTarget(_securityOperator, parameters);

		// INIT WakeupOperator
		_wakeupOperator = new WakeupOperator(realModelName, adaptorParams);

		// Prepare, unlock, lock
		CheckBeforeOperation();
		// The unlock/verify/lock sequence tests the credentials. If security still reports locked
		// after the unlock, they were rejected and construction fails with AuthenticationFailed.
		// On success it is locked again, so no unlocked session is left open.
		UnlockSecurity();
		if (IsSecurityUnlocked())
		{
			LockSecurity();
		}
		else
		{
			throw new PACAuthenticationException(NetworkGroupErrorCode.AuthenticationFailed);
		}

		// INIT PAC Operation
		_pacOperator = new PACOperator(_securityOperator, this, null,_logger);
		// Created after authentication so that a controller which fails to authenticate never
		// builds a PAC operator.
		SetOperatorTarget(_pacOperator, parameters);

		// Fixed starting values for what GetSecurityValue returns until SetSecurityValue replaces
		// them.
		_securityValue.DomainName = "DomainName";
		_securityValue.PermitUnknownJob = true;
        _securityValue.ServerName = "ServerName";
        _securityValue.ServerType = ServerType.Net_NTLM;

        _securityModel.AllowEnableUserLogin = true;
        _securityModel.AllowLocalAuthentication = true;
        _securityModel.AllowNetworkAuthentication = true;
        _securityModel.AllowPermitUnknownJob = true;
        _securityModel.AllowServerTypes =
        [
            "user_auth_type_ntlm",
            "user_auth_type_kerberos_wc2",
            "user_auth_type_kerberos_wc3"
        ];
        // Field limits published through GetSecurityModel: 254 characters for the domain name, 62
        // for the server name and 256 for each auth server.
        _securityModel.DomainName = new FieldDescription
        {
            CharacterSet = "A1",
            Length = 254,
        };
        _securityModel.ServerName = new FieldDescription
        {
            CharacterSet = "A1",
            Length = 62
        };
        _securityModel.AuthServer1 = new FieldDescription
        {
            CharacterSet = "A1", 
            Length = 256
        };
        _securityModel.AuthServer2 = new FieldDescription
        {
            CharacterSet = "A1", 
            Length = 256
        };

    }

    /// <summary>
    /// Validates inputs before any device work. A null snmpParams throws ArgumentNullException. A
    /// null or empty model name throws InvalidParameter, with the address in the message.
    /// Credentials must have exactly two entries, so one or three both fail with
    /// InvalidCredentialsToAccessNetworkGroups.
    /// </summary>
    public static IPACController GetController(SnmpParams snmpParams, string realModelName, string[] credentials, AdaptorParams adaptorParams)
    {
        if (snmpParams == null)
        {
            throw new ArgumentNullException(nameof(snmpParams));
        }

        if (realModelName == null || realModelName.Equals(string.Empty))
        {
            throw new PACControllerException(NetworkGroupErrorCode.InvalidParameter, string.Format("Invalid parameter for {0}.", snmpParams.Address));
        }

        if (credentials == null || credentials.Length != 2)
        {
            throw new PACControllerException(NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups);
        }

        return new SnmpPACController(snmpParams.ToHashtable(), realModelName, credentials, adaptorParams);
    }

    /// <summary>
    /// Shared by the constructor and Reinitialize. A null AdaptorFactory.Instance is reported as
    /// InternalError. Otherwise the operator gets the SNMP target resolved from the parameter
    /// table.
    /// </summary>
    internal static void SetOperatorTarget(BaseOperator baseOperator, Hashtable parameters)
    {
        AdaptorFactory instance = AdaptorFactory.Instance;
        if (instance == null)
        {
            throw new PACControllerException(NetworkGroupErrorCode.InternalError);
        }

        string adaptorType = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();
        Target target = instance.GetTarget(adaptorType, parameters);
        baseOperator.Target = target;
    }

    public static bool CheckSupportedModel(string modelName)
    {
        ModelRegistry registry = ModelRegistry.GetInstance();
        // Returns false here instead of throwing, unlike GetPACModel, which calls straight into
        // the registry.
        if (registry == null)
        {
            return false;
        }

        return registry.GetModelCatalog().ModelExists(modelName);
    }

    public static PACModel GetPACModel(string modelName)
    {
        _logger.LogDebug("GetPACModel(" + modelName + ") started");
        return ModelRegistry.GetInstance().GetModelCatalog().GetModel(modelName);
    }

    private bool IsSecurityUnlocked()
    {
        _logger.LogDebug("IsSecurityUnlocked() started");
        bool result = _securityOperator.IsSecurityUnlocked();
        _logger.LogDebug($"IsSecurityUnlocked() returned {result}");
        return result;
    }

    /// <summary>
    /// Throws NetworkGroupsAreLocked when the security operator already reports unlocked before
    /// this controller has unlocked it. With _ignoreLock set, the check is skipped entirely.
    /// </summary>
    private void CheckBeforeOperation()
    {
	    _logger.LogDebug($"IsLocked() started. IgnoreLock: {_ignoreLock}");
        if (!_ignoreLock)
        {
            bool isLocked = IsSecurityUnlocked();
            _logger.LogDebug($"IsLocked() PAC is already used = {isLocked}");
            if (isLocked)
            {
                throw new PACControllerException(NetworkGroupErrorCode.NetworkGroupsAreLocked);
            }
        }
        _logger.LogDebug("IsLocked() finished");
    }

    private void EnsureDeviceIsReady()
    {
	    _logger.LogDebug("EnsureDeviceIsReady() started");

        // Each wake-up failure becomes a PACControllerException with its own code: DeepSleepMode,
        // TimeoutError, or UnknownError for anything else. The original exception is only logged,
        // not attached.
        try
        {
            _wakeupOperator.Wakeup();
        }
        catch (DeviceControllerCannotWakeUpException ex)
        {
            _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {ex}");
            throw new PACControllerException(NetworkGroupErrorCode.DeepSleepMode,
                "Device is in deep sleep mode.Access after a certain period of time.");
        }
        catch (DeviceControllerTimeoutException ex)
        {
            _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {ex}");
            throw new PACControllerException(NetworkGroupErrorCode.TimeoutError, "No response from device. Timeout expired.");
        }
        catch (Exception ex)
        {
            _logger.LogError($"EnsureDeviceIsReady() has failed. Exception details: {ex}");
            throw new PACControllerException(NetworkGroupErrorCode.UnknownError, "Unknown error.");
        }
        _logger.LogDebug("EnsureDeviceIsReady() finished");
    }

    public PACModel GetModel()
    {
        return _pacModel;
    }

    /// <summary>
    /// Discards the current PACOperator and builds a fresh one on the same parameters, then runs
    /// InitialLoad on it.
    /// </summary>
    public void Reinitialize()
    {
	    _logger.LogDebug("Reinitialize() started");
        _pacOperator = new PACOperator(_securityOperator, this, null,_logger);
        SetOperatorTarget(_pacOperator, _parameters);
        _pacOperator.InitialLoad();
        _logger.LogDebug("Reinitialize() finished");
    }

    public void Submit()
    {
	    _logger.LogDebug("Submit() started");
    }

    public void LockSecurity()
    {
	    _logger.LogDebug($"LockSecurity() started. IgnoreLock: {_ignoreLock}");
	    // With _ignoreLock set, this and UnlockSecurity do nothing, so every bracketed operation
	    // then runs without touching the device lock.
	    if (!_ignoreLock)
	    {
		    _securityOperator.LockSecurity();
	    }

	    _logger.LogDebug("LockSecurity() finished");
    }

    public void UnlockSecurity()
    {
	    _logger.LogDebug($"UnlockSecurity() started. IgnoreLock: {_ignoreLock}");
	    if (!_ignoreLock)
	    {
		    _securityOperator.UnlockSecurity();
	    }

	    _logger.LogDebug("UnlockSecurity() finished");
    }

    public void SetIgnoreLock(bool pIgnoreLock)
    {
	    // Logs the previous value, because the assignment happens after the message.
	    _logger.LogDebug($"SetIgnoreLock() started. IgnoreLock: {_ignoreLock}");
        this._ignoreLock = pIgnoreLock;
        _logger.LogDebug("SetIgnoreLock() finished");
    }

    public void Clear()
    {
	    _logger.LogDebug("Clear() started");
	    // The check runs outside the try, so a NetworkGroupsAreLocked failure skips the finally
	    // and never calls LockSecurity. Once inside the try, LockSecurity runs even if the unlock
	    // or the clear throws.
	    CheckBeforeOperation();
        try
        {
            UnlockSecurity();
            _pacOperator.Clear();
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("Clear() finished");
    }

    /// <summary>
    /// Unlike the edit operations, this and GetGroupByIndex skip the check and the unlock/lock
    /// bracket.
    /// </summary>
    public int GetGroupsCount()
    {
        int result = _pacOperator.GetGroupsCount();
        _logger.LogDebug($"GetGroupsCount() returned {result}");
        return result;
    }

    public GroupValue GetGroupByIndex(int index, bool isTOC)
    {
	    _logger.LogDebug($"GetGroupByIndex({index}) started");
        return _pacOperator.GetGroupTOCByIndex(index, isTOC);
    }

    public GroupValue GetGroup(int id)
    {
	    _logger.LogDebug($"GetGroup({id}) started");
        CheckBeforeOperation();
        GroupValue group;
        try
        {
            UnlockSecurity();
			group = _pacOperator.GetGroup(id);
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("GetGroup() finished");
        return group;
    }

    public void AddNewGroup(GroupValue group)
    {
	    _logger.LogDebug("AddNewGroup() started");
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
            _pacOperator.AddGroup(group, false);
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("AddNewGroup() finished");
    }

    public void AddNewGroupAndSendGet(GroupValue group)
    {
	    _logger.LogDebug("AddNewGroupAndSendGet() started");
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
            // Only the add can fail this method. An error from the follow-up read by group.Index
            // is logged and swallowed, and the lock still runs.
            _pacOperator.AddGroup(group, false);
            try
            {
                _pacOperator.GetGroup(group.Index);
            }
            catch (Exception ex)
            {
                _logger.LogError($"AddNewGroupAndSendGet() has failed. Exception details: {ex}");
            }
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("AddNewGroupAndSendGet() finished");
    }

    public void AddNewOrEditExistingGroup(GroupValue group)
    {
	    _logger.LogDebug("AddNewOrEditExistingGroup() started");
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
			// Passing true lets the operator take the edit path for an existing group. AddNewGroup
			// passes false.
			_pacOperator.AddGroup(group, true);
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("AddNewOrEditExistingGroup() finished");
    }

    public void RemoveGroup(GroupValue group)
    {
	    _logger.LogDebug($"RemoveGroup({group}) started");
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
            _pacOperator.DeleteGroup(group);
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("RemoveGroup() finished");
    }

    public bool Exists(int groupId)
    {
	    _logger.LogDebug($"Exists({groupId}) started");
        var exists = false;
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
			exists = _pacOperator.Exists(groupId);
        }
        finally
        {
            LockSecurity();
            // Logged inside finally, so an exception from Exists is still logged, with exists
            // still false.
            _logger.LogDebug($"Exists({groupId}) returned {exists}");
        }

		return exists;
    }

    public void EditGroup(GroupValue group)
    {
	    _logger.LogDebug("EditGroup() started");
        CheckBeforeOperation();
        try
        {
            UnlockSecurity();
            _pacOperator.EditGroup(group);
        }
        finally
        {
            LockSecurity();
        }
        _logger.LogDebug("EditGroup() finished");
    }

    public SecurityValue GetSecurityValue()
    {
	    _logger.LogDebug("GetSecurityValue() started");
        // Returns the result of Clone, not the stored field. SetSecurityValue likewise stores a
        // clone of its argument and always returns an empty string. A null argument there throws
        // when Clone is called.
        return (SecurityValue)_securityValue.Clone();
    }

    public string SetSecurityValue(SecurityValue securityValue)
    {
        _logger.LogDebug("SetSecurityValue() started");
        _securityValue = (SecurityValue)securityValue.Clone();
        return string.Empty;
    }

    public SecurityModel GetSecurityModel()
    {
	    _logger.LogDebug("GetSecurityModel() started");
        return (SecurityModel)_securityModel.Clone();
    }

    /// <summary>
    /// These settings and authorization methods go straight to the PACOperator, with no check and
    /// no unlock/lock bracket.
    /// </summary>
    public SecurityValue GetSettingsValue()
    {
	    _logger.LogDebug("GetSettingsValue() started");
        return _pacOperator.GetSettingsValue();
    }

    public void SetSettingsValue(SecurityValue settingsValue)
    {
	    _logger.LogDebug("SetSettingsValue()started");
        _pacOperator.SetSettingsValue(settingsValue);
        _logger.LogDebug("SetSettingsValue() finished");
    }

    public bool GetGroupAuthorizationOnOff()
    {
	    _logger.LogDebug("GetGroupAuthorizationOnOff() started");
        bool output = _pacOperator.GetGroupAuthorizationEnable();
        _logger.LogDebug($"GetGroupAuthorizationOnOff() returned {output}");
        return output;
    }

    public bool IsFaxInstalled()
    {
	    _logger.LogDebug("IsFAXInstalled() started");
        bool isFaxInstalled = _pacOperator.IsFaxInstalled();
        _logger.LogDebug($"IsFAXInstalled() returned {isFaxInstalled}");
        return isFaxInstalled;
    }

    public void SetGroupAuthorizationOnOff(bool value)
    {
	    _logger.LogDebug($"SetGroupAuthorizationOnOff({value}) started");
        _pacOperator.SetGroupAuthorizationEnable(value);
        _logger.LogDebug("SetGroupAuthorizationOnOff() finished");
    }

    public void WakeUp()
    {
        EnsureDeviceIsReady();
    }

    /// <summary>
    /// Reinterprets the 32-bit pattern. Non-negative values keep their value. Negatives are shifted
    /// by 2^32, so -1 gives 4294967295 and int.MinValue gives 2147483648.
    /// </summary>
    public uint IntToUInt(int value)
    {
        uint uintValue;
        if (value >= 0)
        {
            uintValue = (uint)value;
        }
        else 
        {
            uintValue = (uint)(4294967295L + value + 1L);
        }
        return uintValue;
    }

    /// <summary>
    /// The inverse of IntToUInt. Values up to int.MaxValue are kept. Larger ones are shifted down
    /// by 2^32, with the arithmetic done as long: 4294967295 gives -1 and 2147483648 gives
    /// -2147483648.
    /// </summary>
    public int UIntToInt(uint value)
    {
        int intValue;
        if (value <= 2147483647)
        {
            intValue = (int)value;
        }
        else
        {
            intValue = (int)(value - 2147483647 - 1 - 2147483648);
        }
        return intValue;
    }

}
