namespace VELRITIX.Utility.DomainModel.SCEPCertificates
{
	/// <summary>
	/// SCEP polling action.
	/// </summary>
	public enum ScepPollingAction
	{
		/// <summary>
		/// Values start at 1, so a default zero is neither start nor stop.
		/// </summary>
		START = 1,
		STOP = 2,
		// Members the callers use.
		Remove = 3,
		Start = START
	}
}
