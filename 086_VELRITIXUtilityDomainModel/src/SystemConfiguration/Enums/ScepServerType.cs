using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration.Enums
{
	/// <summary>
	/// SCEP server type
	/// </summary>
	[DataContract(Name = "passwordValidityTime")]
	public enum ScepServerType
	{
		/// <summary>
		/// The OFF selection.
		/// </summary>
		[EnumMember]
		Off = 1,
		/// <summary>
		/// The Microsoft NDES selection.
		/// </summary>
		[EnumMember]
		MicrosoftNDES = 2,
		// Members the callers use.
		NDES = 3,
		OtherNdes = 4,
		Windows = 5
	}
}
