namespace Common
{
    /// <summary>
    /// Progress steps reported while applications are installed or removed, in percent, and the
    /// application count of a HyPAS 5 device; each constant is the number its name carries.
    /// </summary>
    internal static class HyPASConstants
    {
        public const uint PROGRESS_PERCENTAGE_10 = 10;
        public const uint PROGRESS_PERCENTAGE_20 = 20;
        public const uint PROGRESS_PERCENTAGE_30 = 30;
        public const uint PROGRESS_PERCENTAGE_50 = 50;
        public const uint PROGRESS_PERCENTAGE_60 = 60;
        public const uint PROGRESS_PERCENTAGE_70 = 70;
        public const uint PROGRESS_PERCENTAGE_80 = 80;
        public const uint PROGRESS_PERCENTAGE_90 = 90;
        public const uint PROGRESS_PERCENTAGE_100 = 100;

        public const int MAX_APPLICATION_COUNT_5 = 5;
    }
}
