// Stand-in for the remote licence server, which cannot be had here: it refuses every request.
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.License.Abstract;
using VELRITIX.Utility.DomainModel.LicenseServer;

namespace OBROVIK.Utility.Common.License
{
    /// <summary>
    /// Stand-in for the remote licence server, which this installation cannot reach: every
    /// request is refused (Success is false), so no product ID yields a function code or a
    /// licence key. Licence keys entered directly are not affected.
    /// </summary>
    public class RemoteLicenseServer : IRemoteLicenseServer
    {
        private readonly ILogger<RemoteLicenseServer> _logger;

        public RemoteLicenseServer(ILogger<RemoteLicenseServer> logger = null)
        {
            _logger = logger;
        }

        public GetInformationModel GetProductInformation(string productId)
        {
            _logger?.LogWarning("GetProductInformation(): no licence server is available; the request is refused");

            return new GetInformationModel
            {
                ProductID = productId,
                Success = false
            };
        }

        public LicenseInformationModel IssueLicenseKey(string serialNumber, string productId)
        {
            _logger?.LogWarning("IssueLicenseKey(): no licence server is available; the request is refused");

            return new LicenseInformationModel
            {
                ProductID = productId,
                SerialNumber = serialNumber,
                Success = false
            };
        }
    }
}
