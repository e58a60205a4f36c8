namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Settings of the web sign-in shared by the services.
    /// </summary>
    public static class AuthenticationSettings
    {
        private static string _projectCookieNamePrefix = string.Empty;

        /// <summary>
        /// Put in front of the names of the sign-in cookies (access_token, csrf_token). None by
        /// default: the Swagger page reads those cookies by their plain names.
        /// </summary>
        public static string ProjectCookieNamePrefix => _projectCookieNamePrefix;
    }
}
