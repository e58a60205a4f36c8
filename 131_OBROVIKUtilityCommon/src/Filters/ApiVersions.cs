namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// API version names for <see cref="VersionsAttribute"/>, in the text form the API
    /// documentation compares against.
    /// </summary>
    public static class ApiVersions
    {
        public const string Version_08 = "v0.8";
        public const string Version09 = "v0.9";
        public const string Version_09 = "v0.9";
        public const string Version10 = "v1.0";
        public const string Version_10 = "v1.0";
        public const string Version_11 = "v1.1";
        public const string Version16 = "v1.6";
        public const string Version17 = "v1.7";
        public const string Version_17 = "v1.7";
    }
}
