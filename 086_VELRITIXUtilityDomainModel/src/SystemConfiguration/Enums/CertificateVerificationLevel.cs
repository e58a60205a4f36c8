using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SystemConfiguration.Enums
{
	/// <summary>
	/// Certificate Verification Level
	/// </summary>
	[DataContract(Name = "passwordValidityTime")]
	public enum CertificateVerificationLevel
	{
		/// <summary>
		/// The none selection.
		/// </summary>
		[EnumMember]
		None = 1,
		/// <summary>
		/// The low selection.
		/// </summary>
		[EnumMember]
		Low = 2,
		/// <summary>
		/// The medium selection.
		/// </summary>
		[EnumMember]
		Medium = 3,
		// Members the callers use.
		ALL_CERTS = 4,
		DEVICE_CERT_ONLY = 5
	}
}
