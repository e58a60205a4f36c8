using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.UpdateDBLocalization.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.UpdateDBLocalization
{
    /// <summary>
    /// Runs the scenarios that refresh localized texts stored in the database.
    /// </summary>
    public static class UpdateDbScenarioUtility
    {
        /// <summary>
        /// Runs the scenario; a failure is logged and does not stop the caller.
        /// </summary>
        public static void ExecuteScenario<T>(UpdateLocalizationScenarioStrategy<T> strategy)
        {
            if (strategy == null)
            {
                return;
            }

            var logger = IoC.Instance().Get<ILogger<UpdateLocalizationScenarioStrategy<T>>>();
            try
            {
                var count = strategy.Execute();
                logger?.LogDebug("ExecuteScenario(): {0} updated {1} record(s).", strategy.GetType().Name, count);
            }
            catch (Exception ex)
            {
                logger?.LogError("ExecuteScenario(): {0} failed: {1}", strategy.GetType().Name, ex);
            }
        }
    }
}
