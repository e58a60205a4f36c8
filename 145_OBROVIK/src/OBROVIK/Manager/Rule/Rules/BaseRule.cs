using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Rules
{
    /// <summary>
    /// A predefined rule: a task the rule manager creates once, when the rules are initialized.
    /// The rule gives the task request and the operations it runs.
    /// </summary>
    public abstract class BaseRule
    {
        /// <summary>Localizes the task name and description in the default language.</summary>
        protected readonly ILanguageLocalizer _localizer;

        /// <summary>
        /// Initializes the rule with the localizer of the default language.
        /// </summary>
        protected BaseRule()
        {
            _localizer = IoC.Instance().Get<ILocalizer>().Get((string)null);
        }

        /// <summary>
        /// Schedules the task of the rule; returns its id.
        /// </summary>
        public int Create()
        {
            var request = GetTaskRequst();
            request.Operations = GetOperations();
            return IoC.Instance().Get<ITaskManagerClient>().ScheduleTask(request).GetAwaiter().GetResult();
        }

        /// <summary>The operations the task runs.</summary>
        protected abstract List<Operation> GetOperations();

        /// <summary>The task request, without its operations.</summary>
        protected abstract ScheduleTaskRequest GetTaskRequst();
    }
}
