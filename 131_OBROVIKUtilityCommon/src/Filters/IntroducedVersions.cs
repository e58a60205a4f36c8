namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// The API version an action was introduced in, for <see cref="VersionsAttribute"/>.
    /// </summary>
    public static class IntroducedVersions
    {
        public const string Version08 = "v0.8";
        public const string Version09 = "v0.9";
        public const string Version10 = "v1.0";
        public const string Version12 = "v1.2";
        public const string Version17 = "v1.7";
    }
}
