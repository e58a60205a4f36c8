/*
 * Restarts a device or its network by sending one SNMP set request per call, using the connection
 * settings from the AdaptorParams given at construction. Each call builds a new target from those
 * settings and gets the SNMP adaptor from the shared adaptor factory. Only the device restart logs
 * its progress and its failures.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Snmp = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.RestartDeviceController;

public interface IRestartDeviceController
{
	void RestartDevice();

	void RestartNetwork();
}

public interface IWifiDirectPassController
{
	void ResetWifiDirectPass();
}

public class SnmpRestartDeviceController : IRestartDeviceController
{
	private const string NetworkRestartOid = "1.3.6.1.4.1.1347.40.1.1.1.6.1";

	private const string DeviceRestartOid = "1.3.6.1.2.1.43.5.1.1.3.1";

	private const int RestartTimeout = 60000;

	private AdaptorParams _adaptorParams;

	/// <summary>
	/// The logger is resolved from the container on the first Logger() call and is shared by every
	/// instance.
	/// </summary>
	private static Lazy<ILogger<SnmpRestartDeviceController>> LazyLogger = IoC.Instance().GetLazy<ILogger<SnmpRestartDeviceController>>();

	private static ILogger<SnmpRestartDeviceController> Logger()
	{
		return LazyLogger.Value;
	}

	internal static IRestartDeviceController Create(string modelName, AdaptorParams adaptorParams)
	{
		return new SnmpRestartDeviceController(modelName, adaptorParams);
	}

	public SnmpRestartDeviceController(string modelName, AdaptorParams adaptorParams)
	{
		_adaptorParams = adaptorParams;
		Logger().LogDebug("Constructor of SnmpRestartDeviceController called.");
	}

	public void RestartDevice()
	{
		Logger().LogDebug("SNMPRestartDeviceController.RestartDevice(): Started");
		try
		{
			Snmp.SnmpAdaptor snmpAdaptor = (Snmp.SnmpAdaptor)AdaptorFactory.Instance.GetSnmpAdaptor();
			Snmp.SnmpTarget target = new Snmp.SnmpTarget(_adaptorParams.AdaptorSnmpParams.ToHashtable());
			// The 60000 ms timeout applies to the device restart only. RestartNetwork keeps the
			// timeout built from the parameters.
			target.Timeout = 60000;
			snmpAdaptor.SendSet(target, "1.3.6.1.2.1.43.5.1.1.3.1", new Snmp.SnmpValue(2, 4L));
			Logger().LogDebug("SNMPRestartDeviceController.RestartDevice(): Finished");
		}
		catch (Exception ex)
		{
			// The failure is logged here and then passed on to the caller.
			Logger().LogError(ex, "SNMPRestartDeviceController.RestartDevice(): Exception caught:");
			throw ex;
		}
	}

	public void RestartNetwork()
	{
		Snmp.SnmpAdaptor snmpAdaptor = (Snmp.SnmpAdaptor)AdaptorFactory.Instance.GetSnmpAdaptor();
		Snmp.SnmpTarget target = new Snmp.SnmpTarget(_adaptorParams.AdaptorSnmpParams.ToHashtable());
		// This method has no catch, so adaptor or send failures reach the caller without being
		// logged.
		snmpAdaptor.SendSet(target, "1.3.6.1.4.1.1347.40.1.1.1.6.1", new Snmp.SnmpValue(2, 2L));
	}
}
