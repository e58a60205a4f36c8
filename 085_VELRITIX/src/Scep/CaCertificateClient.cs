/*
 * Fetches the CA's next certificates over HTTP and returns them only after the signed CMS response
 * has been checked against the CA chain given at construction. The constructor passes the supplied
 * certificates through CaCertificateInspector once. The resulting chain is reused to check
 * signatures and to match signer certificates. GetCaCertificatesAsync makes no request unless the
 * capabilities report GetNextCACert support; it then hands the downloaded bytes to
 * DecodeAndVerify.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using VELRITIX.Utility.Communication.Clients.Scep.Utils;

namespace Scep;

internal class CaCertificateClient
{
	protected readonly ScepCapabilities Capabilities;
	protected readonly HttpClient Transport;
	protected readonly ScepEndpoints RequestBuilder;
	protected readonly CaCertificates CaCertificates;

	public CaCertificateClient(
		HttpClient httpClient, 
		ScepEndpoints requestBuilder, 
		ScepCapabilities capabilities,
		X509Certificate2Collection caCertificates)
	{
		this.Transport = httpClient;

		this.RequestBuilder = requestBuilder;
		this.Capabilities = capabilities;
		this.CaCertificates = CaCertificateInspector.Inspect(caCertificates);
	}


	public async Task<X509Certificate2Collection> GetCaCertificatesAsync()
	{
		if (!this.Capabilities.SupportsGetNextCaCert)
			throw new NotSupportedException();

		var source = await this.Transport.GetByteArrayAsync(this.RequestBuilder.GetNextCaCertUri());
		var root = DecodeAndVerify(source);
		return root;
	}

	private X509Certificate2Collection DecodeAndVerify(byte[] source)
	{
		var singedCms = new SignedCms();
		singedCms.Decode(source);

		// With the second argument true, only the signatures are verified, not certificate
		// validity or chain building; the CA chain serves as an extra store for finding signer
		// certificates.
		singedCms.CheckSignature(this.CaCertificates.Chain, true);

		foreach (var signerInfo in singedCms.SignerInfos)
		{
			var signerCertificate = signerInfo.Certificate;
			// A signer whose certificate is null passes this loop, while any other signer
			// certificate not found in the chain rejects the whole response.
			if (signerCertificate != null && !IsKnownCaCertificate(signerCertificate))
				throw new CryptographicException("The GetNextCACert response is not signed by a known CA certificate.");
		}

		// Every certificate carried in the CMS is returned, not only the signers.
		return singedCms.Certificates;
	}

	private bool IsKnownCaCertificate(X509Certificate2 certificate)
	{
		foreach (var known in this.CaCertificates.Chain)
		{
			// Certificates match only when their full encoded bytes are identical.
			if (known.RawData.AsSpan().SequenceEqual(certificate.RawData))
				return true;
		}
		return false;
	}
}
