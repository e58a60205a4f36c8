namespace OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract
{
    /// <summary>
    /// Sorts a task trigger by its name into run now, on an event, or on a schedule.
    /// </summary>
    internal static class TaskTriggerKind
    {
        private static readonly HashSet<string> RunNow = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Now", "Immediate", "Immediately", "Immediatelly", "TriggerNow", "InstantTrigger", "Manual"
        };

        private static readonly HashSet<string> OnEvent = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Trigger", "OnEvent", "OnStart", "OnceInValidPingStatus"
        };

        public static bool IsTriggered(object trigger)
        {
            return trigger != null && OnEvent.Contains(trigger.ToString());
        }

        public static bool IsScheduled(object trigger)
        {
            return trigger != null && !RunNow.Contains(trigger.ToString()) && !OnEvent.Contains(trigger.ToString());
        }
    }
}
