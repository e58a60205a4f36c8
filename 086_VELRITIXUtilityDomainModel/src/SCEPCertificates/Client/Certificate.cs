using System.Security.Cryptography.X509Certificates;

namespace VELRITIX.Utility.DomainModel.SCEPCertificates.Client;

/// <summary>
/// Certificate container.
/// </summary>
public class Certificate
{
    /// <summary>
    /// Pairs the parsed certificate with its private key held as a string; both are set once here.
    /// </summary>
    private readonly X509Certificate2 _public;
    private readonly string _private;

    public Certificate(X509Certificate2 @public, string @private)
    {
        _public = @public;
        _private = @private;
    }

    /// <summary>
    /// Gets public information of certificate (for example validation dates and so on).
    /// </summary>
    public X509Certificate2 Public => _public;

    /// <summary>
    /// Gets private information of certificate (private key).
    /// </summary>
    public string Private => _private;
}
