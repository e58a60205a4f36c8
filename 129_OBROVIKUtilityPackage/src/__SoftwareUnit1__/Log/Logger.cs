using Microsoft.Extensions.Logging;

namespace __SoftwareUnit1__.Log
{
    /// <summary>
    /// Logger factory under this unit's name; it hands out the platform's loggers
    /// (OBROVIK.Utility.Common.Log.Logger).
    /// </summary>
    public static class Logger
    {
        public static ILogger<T> Create<T>()
        {
            return OBROVIK.Utility.Common.Log.Logger.Create<T>();
        }
    }
}
