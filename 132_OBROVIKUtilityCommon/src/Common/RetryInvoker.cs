namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Calls an operation again and again until its result is accepted.
    /// </summary>
    public static class RetryInvoker
    {
        /// <summary>
        /// Calls the operation up to <paramref name="attempts"/> times, waiting
        /// <paramref name="delay"/> before each new call, until <paramref name="isAccepted"/>
        /// accepts its result. Returns the accepted result or the last one. An exception of the
        /// last call is thrown; earlier ones only lead to the next call.
        /// </summary>
        public static T InvokeOperation<T>(Func<T> operation, TimeSpan delay, int attempts, Func<T, bool> isAccepted)
        {
            if (operation == null)
            {
                throw new ArgumentNullException(nameof(operation));
            }

            attempts = Math.Max(1, attempts);
            var result = default(T);
            for (var attempt = 1; attempt <= attempts; attempt++)
            {
                if (attempt > 1)
                {
                    Thread.Sleep(delay);
                }

                try
                {
                    result = operation();
                }
                catch (Exception) when (attempt < attempts)
                {
                    continue;
                }

                if (isAccepted == null || isAccepted(result))
                {
                    return result;
                }
            }

            return result;
        }
    }
}
