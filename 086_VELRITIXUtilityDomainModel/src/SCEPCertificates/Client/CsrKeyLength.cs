using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client
{
	/// <summary>
	/// The different key lengths supported negotiating keys.
	/// </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[DataContract(Name = "csrKeyLength")]
	public enum CsrKeyLength
	{
		/// <summary>
		/// Key length of 1024 bits.
		/// </summary>
		[EnumMember]
		Key1024 = 1024,

		/// <summary>
		/// Key length of 2048 bits.
		/// </summary>
		[EnumMember]
		Key2048 = 2048,
	}
}
