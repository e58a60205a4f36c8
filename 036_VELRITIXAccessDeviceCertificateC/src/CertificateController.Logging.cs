using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.CertificateController
{
    /// <summary>
    /// The names the parts of the controller log under; all write to the one controller logger.
    /// </summary>
    public partial class CertificateController
    {
        private ILogger<ICertificateController> Logger => _logger.Value;

        private ILogger<ICertificateController> logger => _logger.Value;
    }
}
