/*
 * Builds an enrollment message that hands its context, CSR settings, intermediary certificate and
 * BouncyCastle private key unchanged to ScepEnrollmentBase, differing only in the message type
 * number it reports.
 */
using Org.BouncyCastle.Crypto;

using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using System.Security.Cryptography.X509Certificates;

namespace Scep
{
	internal class PkcsReqMessage : ScepEnrollmentBase
    {
		public PkcsReqMessage(
			ScepClientContext context,
			CsrConfiguration csrConfiguration,
			X509Certificate2 intermediaryCertPublicKey,
			AsymmetricKeyParameter intermediaryCertPrivateKey) 
			: base(
				  context,
				  csrConfiguration,
				  intermediaryCertPublicKey,
				  intermediaryCertPrivateKey)
		{
		}


		protected override int GetMessageType() => 19;
	}
}
