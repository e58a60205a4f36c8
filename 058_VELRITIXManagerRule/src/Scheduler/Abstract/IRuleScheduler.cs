/*
 * Contract for scheduling the rule job; ScheduleRuleJob returns a string.
 */
namespace VELRITIX.Manager.Rule.Scheduler.Abstract
{
    public interface IRuleScheduler
    {
        string ScheduleRuleJob();
    }
}
