using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Restart.Enums
{
	/// <summary>
	/// Restart type
	/// </summary>
	[DataContract(Name = "restartType")]
	public enum RestartType
	{
		/// <summary>
		/// Restart device
		/// </summary>
		[EnumMember]
		RestartDevice,

		/// <summary>
		/// Restart network
		/// </summary>
		[EnumMember]
		RestartNetwork,
		// Members the callers use.
		DEVICE,
		RESTART_AS_FIRST,
		RESTART_AS_LAST,
		SERVICE,
		// The restart worker's names of the two restarts.
		Network = RestartNetwork,
		PowerCycle = RestartDevice
	}
}
