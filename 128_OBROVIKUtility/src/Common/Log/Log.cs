using Microsoft.Extensions.Logging;

namespace OBROVIK.Utility.Common.Log
{
    /// <summary>
    /// Lets code write Log.Logger.Create&lt;T&gt;() where Log names this class rather than the
    /// namespace; it hands out the same loggers as OBROVIK.Utility.Common.Log.Logger.
    /// </summary>
    public static class Log
    {
        public static class Logger
        {
            public static ILogger<T> Create<T>()
            {
                return OBROVIK.Utility.Common.Log.Logger.Create<T>();
            }
        }
    }
}
