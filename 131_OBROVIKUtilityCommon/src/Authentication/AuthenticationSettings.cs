namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Settings of the web sign-in shared by the services.
    /// </summary>
    public static class AuthenticationSettings
    {
        private static string _projectCookieNamePrefix = nameof(AuthenticationType.OBROVIK);

        /// <summary>
        /// Put in front of the names of the authentication cookies, so that products on one host
        /// keep apart.
        /// </summary>
        public static string ProjectCookieNamePrefix => _projectCookieNamePrefix;
    }
}
