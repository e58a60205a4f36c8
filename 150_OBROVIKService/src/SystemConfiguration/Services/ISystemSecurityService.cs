using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// The HTTPS configuration of the program: the mode, the lowest TLS version, the
    /// certificates, and where the certificate is trusted and bound.
    /// </summary>
    public interface ISystemSecurityService
    {
        /// <summary>
        /// The configuration stored at the last start, or null when none is stored.
        /// </summary>
        SecurityConfiguration GetInitialSecurityConfiguration();

        /// <summary>
        /// The stored configuration, or the default one when none is stored.
        /// </summary>
        SecurityConfiguration GetConfiguration();

        PasswordPolicySettings GetPasswordPolicySettings();

        /// <summary>
        /// Stores the password policy.
        /// </summary>
        void SetPasswordPolicySettings(PasswordPolicySettings passwordPolicySettings);

        /// <summary>
        /// The stored login control settings, or the default ones when none are stored.
        /// </summary>
        LoginControlSettings GetLoginControlSettings();

        /// <summary>
        /// Stores the login control settings; <paramref name="userName"/> is the user who changes them.
        /// </summary>
        void SetLoginControlSettings(LoginControlSettings loginControlSettings, string userName);

        /// <summary>
        /// Checks and stores the configuration; it is used from the next start on.
        /// </summary>
        Task SetConfiguration(SecurityConfiguration configuration);

        /// <summary>
        /// Stores the configuration the program starts with.
        /// </summary>
        void SetStartUpConfiguration(SecurityConfigurationSaved configuration);

        /// <summary>
        /// Makes a self-signed certificate (PFX without password) for localhost and the given
        /// host name (when not null).
        /// </summary>
        Task<byte[]> GenerateCertificateAsync(string hostName);

        /// <summary>
        /// Trusts the certificate on this machine and records its thumbprint under the key.
        /// </summary>
        void AddToTrusted(X509Certificate2 certificate, string registryKey);

        /// <summary>
        /// Removes the certificates recorded under the key from the trusted ones, except the one
        /// with the given thumbprint.
        /// </summary>
        void DeleteFromTrustedPreviousCertificates(string registryKey, string thumbprint);

        /// <summary>
        /// Binds the certificate to the HTTPS ports.
        /// </summary>
        void SetHttpsPorts(string thumbprint, int[] ports);
    }
}
