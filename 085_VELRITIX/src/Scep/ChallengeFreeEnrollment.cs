/*
 * Runs the shared enrollment flow with message type 19 and no challenge password.
 */
using System;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;
using Org.BouncyCastle.Crypto;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

namespace Scep;

internal class ChallengeFreeEnrollment(
    ScepClientContext context,
    CsrConfiguration csrConfiguration,
    X509Certificate2 x509Certificate2,
    AsymmetricKeyParameter pemPrivateKey) : ScepEnrollmentBase(context, csrConfiguration, x509Certificate2, pemPrivateKey)
{
    #region Public Override Methods

    public override Task<Certificate> EnrollAsync()
    {
        // This check comes before any key is generated or request sent.
        if (!Context.GetConfiguration().SupportsRenewal)
        {
            throw new NotSupportedException();
        }

        // This changes the shared CsrConfig object, so CreatePKCS10 adds no challenge attribute.
        CsrConfig.ChallengePassword = null;

        return base.EnrollAsync();
    }

    #endregion

    #region Protected Override Methods

    protected override int GetMessageType() => 19;

    #endregion
}
