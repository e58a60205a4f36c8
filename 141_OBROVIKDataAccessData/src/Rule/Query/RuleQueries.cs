namespace OBROVIK.DataAccess.Data.Rule.Query
{
    /// <summary>
    /// Trigger SQL of the OBROVIK rules; both dialects. The columns match those the VELRITIX
    /// rule queries read from "TriggerData".
    /// </summary>
    internal static class RuleQueries
    {
        /// <summary>
        /// Enabled tasks triggered by the application event (its type is stored as the
        /// trigger type).
        /// </summary>
        internal const string SelectTriggerSettingsForApplicationEvent = @"SELECT ""TriggerData"".""task_id"", ""TriggerData"".""trigger_type"", ""TriggerData"".""trigger_settings"",
                COALESCE(""TriggerData"".""trigger_setting_value"", '') AS trigger_setting_value,
                COALESCE(""TriggerData"".""number_occurences_ui"", 0) AS number_occurences_ui,
                COALESCE(""TriggerData"".""unresolved_time"", 0) AS unresolved_time
            FROM ""Tasks""
                INNER JOIN ""TriggerData"" ON ""Tasks"".""task_id"" = ""TriggerData"".""task_id""
            WHERE ""Tasks"".""isEnable"" = 1 AND ""TriggerData"".""trigger_type"" = @applicationEventId";
    }
}
