/*
 * Pairs a task id with the text of its stored JSON definition.
 */
namespace VELRITIX.DataAccess.Data.Rule.Model
{
    public class UnresolvedTriggerTasks
    {
        public int TaskId { get; set; }

        public string TaskJson { get; set; }
    }
}
