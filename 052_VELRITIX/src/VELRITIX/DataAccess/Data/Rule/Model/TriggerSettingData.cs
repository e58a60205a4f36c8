/*
 * Holds one trigger setting row of a task. triggerType is filled only by
 * ConvertTriggerSettingsWithType and stays 0 otherwise.
 */
namespace VELRITIX.DataAccess.Data.Rule.Model
{
    public class TriggerSettingData
    {
        #region Properties

        public int taskId { get; set; }

        public int triggerSettingId { get; set; }

        public string triggerEventValue { get; set; }

        public int? uiOccurence { get; set; }

        public long? unresolvedTime { get; set; }

        public int triggerType { get; set; }
        #endregion
    }
}
