using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute
{
    /// <summary>
    /// Rejects requests whose task runs on a schedule when creating scheduled tasks is disabled in
    /// the current configuration. Tasks that run now or on an event pass.
    /// </summary>
    public class CreateScheduledTaskAccessAttribute : ValueDependentFunctionAccessAttribute
    {
        protected override Type ExpectedPropertyType => typeof(TaskTrigger);

        public CreateScheduledTaskAccessAttribute(Type scheduleAccessor)
            : base(scheduleAccessor)
        {
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var trigger = ExtractPropertyValue<object>(context);

            if (TaskTriggerKind.IsScheduled(trigger) && !IsFunctionEnabled(Function.CreateScheduledTask))
            {
                context.Result = new BadRequestObjectResult("Scheduled tasks are not supported in this configuration");
            }
        }
    }
}
