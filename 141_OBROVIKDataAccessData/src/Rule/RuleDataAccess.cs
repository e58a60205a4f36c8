/*
 * Loads the trigger settings of the tasks that one application event starts, and maps each row to
 * a TriggerSettingData.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using VELRITIX.DataAccess.Data.Rule.Model;

namespace OBROVIK.DataAccess.Data.Rule
{
    /// <summary>
    /// Triggers of the tasks that application events start.
    /// </summary>
    public class RuleDataAccess : BaseDataAccess, IRuleDataAccess
    {
        public List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int applicationEventId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Each column goes through Convert, so a NULL in any numeric column throws
                // InvalidCastException, while a NULL trigger_setting_value becomes an empty
                // string. unresolved_time is read as a long and the other numbers as int.
                // trigger_settings fills triggerSettingId.
                return controller.SelectMultiple(
                    RuleQueries.SelectTriggerSettingsForApplicationEvent,
                    new[] { controller.CreateParameter("applicationEventId", applicationEventId) },
                    reader => new TriggerSettingData
                    {
                        taskId = Convert.ToInt32(reader["task_id"]),
                        triggerType = Convert.ToInt32(reader["trigger_type"]),
                        triggerSettingId = Convert.ToInt32(reader["trigger_settings"]),
                        triggerEventValue = Convert.ToString(reader["trigger_setting_value"]),
                        uiOccurence = Convert.ToInt32(reader["number_occurences_ui"]),
                        unresolvedTime = Convert.ToInt64(reader["unresolved_time"]),
                    });
            }
        }
    }
}
