/*
 * Turns one stored data model into Google Analytics event hits and posts them. SendAsync asks the
 * converter for the model's events, makes each a URL-encoded hit with ToHit, and posts the hits in
 * batches. The HttpClient's handler comes from CreateHandler, built from the proxy settings read
 * at that moment. The answer is false when no converter fits, no address is configured or a batch
 * is refused, and true when every batch is accepted or there was nothing to send.
 */
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Analytics.DataModel;
using OBROVIK.Analytics.DataSender.Senders.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Converters.Abstract;
using OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics.Models;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.Analytics.DataSender.Senders.GoogleAnalytics
{
    /// <summary>
    /// Sends stored data models as Google Analytics events (measurement protocol hits, posted in
    /// batches) under the installation's instance id and tracking id, through the configured
    /// outside proxy when there is one.
    /// </summary>
    public class GoogleAnalyticsDataSender : IDataSender
    {
        /// <summary>
        /// Most hits the measurement protocol takes in one batch request.
        /// </summary>
        private const int MaxHitsPerBatch = 20;

        private static readonly ILogger<GoogleAnalyticsDataSender> _logger = Logger.Create<GoogleAnalyticsDataSender>();

        private readonly string _instanceId;
        private readonly string _trackingId;
        private readonly IDataModelConverter _converter;
        private readonly ISystemDataAccess _dataAccess;
        private readonly Uri _collectUri;

        /// <param name="collectUri">Where the hits are posted; without it nothing is sent.</param>
        public GoogleAnalyticsDataSender(string instanceId, string trackingId, IDataModelConverter converter, ISystemDataAccess dataAccess, Uri collectUri = null)
        {
            _instanceId = instanceId ?? throw new ArgumentNullException(nameof(instanceId));
            _trackingId = trackingId ?? throw new ArgumentNullException(nameof(trackingId));
            _converter = converter ?? throw new ArgumentNullException(nameof(converter));
            _dataAccess = dataAccess ?? throw new ArgumentNullException(nameof(dataAccess));
            // The only optional argument; a null address is not rejected here, but it makes
            // SendAsync answer false once there are hits to send.
            _collectUri = collectUri;
        }

        public SenderAffinityMask AffinityMask
        {
            get { return SenderAffinityMask.GoogleAnalytics; }
        }

        public async Task<bool> SendAsync(DataModelType dataModelType, string serializedDataModel)
        {
            if (!_converter.CanConvert(dataModelType))
            {
                _logger.LogWarning("SendAsync(): no converter for data model type {0}", dataModelType);
                return false;
            }

            List<string> hits = _converter.ConvertToEventModel(dataModelType, serializedDataModel).Select(ToHit).ToList();
            // No events counts as success, and this is decided before the address check, so a
            // sender without an address still answers true for such models.
            if (hits.Count == 0)
            {
                return true;
            }

            if (_collectUri == null)
            {
                _logger.LogWarning("SendAsync(): no collect address is configured, {0} events of {1} not sent", hits.Count, dataModelType);
                return false;
            }

            // A client and handler are made for each call and disposed with it, so a changed proxy
            // setting applies from the next send.
            using (var client = new HttpClient(CreateHandler()))
            {
                // Hits go in batches of MaxHitsPerBatch, one request after another: 45 hits are
                // posted as 20, 20 and 5, each body being its hits joined by newlines.
                for (int i = 0; i < hits.Count; i += MaxHitsPerBatch)
                {
                    string body = string.Join("\n", hits.Skip(i).Take(MaxHitsPerBatch));
                    using (var response = await client.PostAsync(_collectUri, new StringContent(body)).ConfigureAwait(false))
                    {
                        // The first refused batch ends the send with false, but batches already
                        // accepted stay sent, so repeating the call posts them again. Exceptions
                        // from PostAsync are not caught here.
                        if (!response.IsSuccessStatusCode)
                        {
                            _logger.LogWarning("SendAsync(): the events of {0} were refused ({1})", dataModelType, response.StatusCode);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// One event hit of the measurement protocol.
        /// </summary>
        private string ToHit(EventModel eventModel)
        {
            var fields = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("v", "1"),
                new KeyValuePair<string, string>("tid", _trackingId),
                new KeyValuePair<string, string>("cid", _instanceId),
                new KeyValuePair<string, string>("t", "event"),
                new KeyValuePair<string, string>("ec", eventModel.Category),
                new KeyValuePair<string, string>("ea", eventModel.Action)
            };

            if (eventModel.Label != null)
            {
                fields.Add(new KeyValuePair<string, string>("el", eventModel.Label));
            }

            if (eventModel.Value.HasValue)
            {
                // The value is written with the invariant culture, so the server's culture
                // settings do not change its format.
                fields.Add(new KeyValuePair<string, string>("ev", eventModel.Value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }

            // Every value is percent-encoded, and a null one, such as a missing category or
            // action, becomes empty; e.g. category Device Status is sent as ec=Device%20Status.
            return string.Join("&", fields.Select(f => f.Key + "=" + Uri.EscapeDataString(f.Value ?? string.Empty)));
        }

        private HttpClientHandler CreateHandler()
        {
            var handler = new HttpClientHandler();
            var proxySettings = _dataAccess.GetProxySettings();
            if (proxySettings != null && !string.IsNullOrEmpty(proxySettings.hostname))
            {
                var proxy = new WebProxy(proxySettings.Uri);
                // Credentials are set only when both user name and password are present; otherwise
                // the proxy is used without them.
                if (proxySettings.username != null && proxySettings.password != null)
                {
                    proxy.Credentials = new NetworkCredential(proxySettings.username, proxySettings.password);
                }

                handler.Proxy = proxy;
                handler.UseProxy = true;
            }

            return handler;
        }
    }
}
