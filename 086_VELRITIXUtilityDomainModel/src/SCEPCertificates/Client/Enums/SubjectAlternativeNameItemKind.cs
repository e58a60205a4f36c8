/*
 * Kinds of entry in a certificate request's subject alternative name, numbered from 1.
 */
namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client.Enums
{
	public enum SubjectAlternativeNameItemKind
	{
		Dns = 1,
		Ip = 2,
		Email = 3
	}
}
