using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client
{
	/// <summary>
	/// The value used as the common name of a certificate request.
	/// </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[SuppressMessage("ReSharper", "UnusedMember.Global")]
	[DataContract(Name = "csrKeyLength")]
	public enum CommonNameType
	{
		/// <summary>
		/// Zero has no EnumMember attribute, so it is not part of the data contract; the enum
		/// shares its contract name with CsrKeyLength.
		/// </summary>
		None = 0,
		/// <summary>
		/// MAC Type
		/// </summary>
		[EnumMember]
		MAC = 1,


		/// <summary>
		/// The IP address for CN.
		/// </summary>
		[EnumMember]
		IpAddress = 2,

		/// <summary>
		/// The Hostname
		/// </summary>
		[EnumMember]
		HostName = 3,

		/// <summary>
		/// FQDN
		/// </summary>
		[EnumMember]
		FQDN = 4,
		// Members the callers use.
		DEVICE_FULLY_QUALIFIED_DOMAIN_NAME = FQDN,
		DEVICE_HOST_NAME = HostName,
		DEVICE_IP_ADDRESS = IpAddress,
		DEVICE_MAC_ADDRESS = MAC,
		NONE = None


	}
}
