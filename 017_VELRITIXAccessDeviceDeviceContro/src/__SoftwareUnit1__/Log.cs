using Microsoft.Extensions.Logging;

namespace __SoftwareUnit1__
{
    /// <summary>
    /// Lets code write __SoftwareUnit1__.Log.Logger.Create&lt;T&gt;(); it hands out the loggers of
    /// OBROVIK.Utility.Common.Log.Logger.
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
