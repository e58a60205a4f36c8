namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// How the web server takes requests: plain HTTP only, HTTPS with the user's certificate,
    /// HTTP redirected to HTTPS, or HTTPS with the locally generated certificate.
    /// </summary>
    public enum HttpsMode
    {
        Disable,
        Https,
        RedirectHttp,
        LocalOnlyHttps,
        /// <summary>Same value as Disable; the name the import callers use.</summary>
        Disabled = Disable,
        /// <summary>Same value as Https; the name the import callers use.</summary>
        Enabled = Https
    }
}
