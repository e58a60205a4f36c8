/*
 * Declares SCEP client operations: fetching, checking and shadowing the CA chain, and enrolling
 * and renewing certificates. Enroll and Renew each have an overload that takes a caller-supplied
 * CA chain and one that does not.
 */
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using VELRITIX.Utility.DomainModel.SCEPCertificates.Client;

namespace VELRITIX.Utility.Communication.Clients.Scep
{
    public interface IScepClient
    {
        Task<X509Certificate2Collection> GetCaChain();

        bool IsValidCaChain(X509Certificate2Collection chain);

        Task<Certificate> Enroll(CsrConfiguration config, Certificate signer);

        Task<Certificate> Enroll(X509Certificate2Collection caChain, CsrConfiguration config, Certificate signer);
        Task<Certificate> Renew(Certificate current, CsrConfiguration config);
        Task<Certificate> Renew(X509Certificate2Collection caChain, Certificate current, CsrConfiguration config);
        Task<X509Certificate2Collection> GetShadowCaChain(X509Certificate2Collection caChain);
    }
}
