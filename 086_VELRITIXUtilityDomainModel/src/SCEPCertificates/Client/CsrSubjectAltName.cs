using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client
{
	/// <summary>
	/// The subject alternative name types of a certificate request.
	/// </summary>
	[DataContract(Name = "csrSubjectAltName")]
	public enum CsrSubjectAltName
	{
		/// <summary>
		/// Fully Qualified Domain Name
		/// </summary>
		[EnumMember]
		Fqdn = 0,

		/// <summary>
		/// Email
		/// </summary>
		[EnumMember]
		Email = 1,
	}
}
