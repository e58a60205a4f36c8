namespace VELRITIX.Utility.DomainModel.SnmpTrap
{
	/// <summary>
	/// The status of the SNMP trap receiver.
	/// </summary>
	public enum TrapStatus
	{
		/// <summary>
		/// Stopped is zero, so a default value reads as stopped.
		/// </summary>
		Stopped = 0,
		Running = 1,
		// Members the callers use.
		Run = Running,
		Stop = Stopped
	}
}
