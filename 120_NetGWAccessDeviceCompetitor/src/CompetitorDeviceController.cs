/*
 * Wraps an FMA device controller and an optional SNMP controller behind the device-controller
 * interfaces, and sends almost every call straight to the FMA controller. All property reads
 * funnel through GetPropertyImplAsync, which diverts property id 5042 to the SNMP controller when
 * one was supplied. The synchronous interface members block on the matching async methods, so both
 * paths share the same routing.
 */
namespace NetGW.AccessDevice.Competitor
{
	using NetGW.AccessDevice.Competitor;
	using VELRITIX.AccessDevice.DeviceController;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using OBROVIK.Utility.DomainModel.Device.Enums;
	using VELRITIX.Utility.DomainModel.Device.Enums;

	public class CompetitorDeviceController : VELRITIX.AccessDevice.DeviceController.IDeviceController,
											  VELRITIX.AccessDevice.DeviceController.IFmaDeviceController
	{
		/// <summary>
		/// Built in the constructor from the adaptor parameters, so each wrapper owns its own FMA
		/// controller; writes, cache clearing, wake-up and status all go here.
		/// </summary>
		private readonly FmaDeviceController fmaController;
		/// <summary>
		/// Injected and may be null; it is consulted only for reads of property id 5042.
		/// </summary>
		private readonly SnmpDeviceController snmpDeviceController;

		public CompetitorDeviceController(SnmpDeviceController snmpDeviceController, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
		{
			this.fmaController = new FmaDeviceController(adaptorParams);
			this.snmpDeviceController = snmpDeviceController;
		}

		public string IpAddress
		{
			get { return this.fmaController.IpAddress; }
		}

		public async Task<object> GetPropertyAsync(int propID)
		{
			// Passes null additional parameters, so both overloads take the same route through
			// GetPropertyImplAsync.
			return await this.GetPropertyImplAsync(propID, null);
		}

		public async Task<object> GetPropertyAsync(int propID, Hashtable additionalParams)
		{
			return await this.GetPropertyImplAsync(propID, additionalParams);
		}

		public async Task<object> SetPropertyAsync(int propID, object val)
		{
			return await this.fmaController.SetPropertyAsync(propID, val);
		}

		public async Task<object> SetPropertyAsync(int propID, object val, Hashtable additionalParams)
		{
			return await this.fmaController.SetPropertyAsync(propID, val, additionalParams);
		}

		public async Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props)
		{
			return await this.fmaController.SetPropertiesAsync(props);
		}

		public async Task<List<object>> SetPropertiesAsync(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
		{
			return await this.fmaController.SetPropertiesAsync(props, additionalParams);
		}

		public void ClearCache()
		{
			this.fmaController.ClearCache();
		}

		public async Task WakeUpAsync()
		{
			await this.fmaController.WakeUpAsync();
		}

		public async Task<DeviceStatus> GetDeviceStatusAsync()
		{
			return await this.fmaController.GetDeviceStatusAsync();
		}

		public FmaDeviceStatus? GetFmaDeviceStatus()
		{
			// The cast reaches the explicit implementation below; calling GetFmaDeviceStatus() on
			// this directly would bind to this public method and recurse without end.
			var fmaController = (VELRITIX.AccessDevice.DeviceController.IFmaDeviceController)this;
			return fmaController.GetFmaDeviceStatus();
		}

		FmaDeviceStatus IFmaDeviceController.GetFmaDeviceStatus()
		{
			// Calling through the interface reaches the FMA controller's implementation of this
			// member, whether it is public or explicit.
			var fmaController = (VELRITIX.AccessDevice.DeviceController.IFmaDeviceController)this.fmaController;
			return fmaController.GetFmaDeviceStatus();
		}

		#region IDeviceController (synchronous)

		/// <summary>
		/// Each synchronous member blocks on its async counterpart; GetAwaiter().GetResult()
		/// rethrows the original exception rather than wrapping it in an AggregateException.
		/// </summary>
		public object GetProperty(int propID) => this.GetPropertyAsync(propID).GetAwaiter().GetResult();

		public object GetProperty(int propID, Hashtable additionalParams) => this.GetPropertyAsync(propID, additionalParams).GetAwaiter().GetResult();

		public object SetProperty(int propID, object val) => this.SetPropertyAsync(propID, val).GetAwaiter().GetResult();

		public object SetProperty(int propID, object val, Hashtable additionalParams) => this.SetPropertyAsync(propID, val, additionalParams).GetAwaiter().GetResult();

		public List<object> SetProperties(Dictionary<int, object> props) => this.SetPropertiesAsync(props).GetAwaiter().GetResult();

		public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams) => this.SetPropertiesAsync(props, additionalParams).GetAwaiter().GetResult();

		public void WakeUp() => this.WakeUpAsync().GetAwaiter().GetResult();

		public DeviceStatus GetDeviceStatus() => this.GetDeviceStatusAsync().GetAwaiter().GetResult();

		#endregion

		#region Implementations

		private async Task<object> GetPropertyImplAsync(int propID, Hashtable additionalParams)
		{
			// Both conditions must hold. For propID 5042 with an SNMP controller present, that
			// controller's synchronous GetProperty answers, and additionalParams is passed as is,
			// possibly null. For 5042 without one, or for any other id, the FMA controller
			// answers.
			if (propID == 5042 && this.snmpDeviceController != null)
			{
				return this.snmpDeviceController.GetProperty(propID, additionalParams);
			}
			return await this.fmaController.GetPropertyAsync(propID, additionalParams);
		}

		#endregion
	}
}
