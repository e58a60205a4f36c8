namespace NetGW.Utility.Communication
{
    using NetGW.Utility.Communication.Abstract;
    using NetGW.Utility.Communication.Proxy;
    using OBROVIK.Utility.Communication.Clients;

    /// <summary>
    /// <see cref="ICrossServerHttpClient"/> for calls through a <see cref="GWProxy"/>.
    /// </summary>
    public class CrossServerHttpClient : CrossServerHttpClientBase<GWProxy>, ICrossServerHttpClient
    {
    }
}
