using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Proxy;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// <see cref="ICrossServerHttpClient"/> for calls through an <see cref="OBROVIKProxy"/>.
    /// </summary>
    public class CrossServerHttpClient : CrossServerHttpClientBase<OBROVIKProxy>, ICrossServerHttpClient
    {
    }
}
