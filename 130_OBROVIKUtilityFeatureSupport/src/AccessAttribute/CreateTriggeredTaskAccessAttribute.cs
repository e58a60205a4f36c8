using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute
{
    /// <summary>
    /// Rejects requests whose task runs on an event when creating triggered tasks is disabled in
    /// the current configuration. Other tasks pass.
    /// </summary>
    public class CreateTriggeredTaskAccessAttribute : ValueDependentFunctionAccessAttribute
    {
        protected override Type ExpectedPropertyType => typeof(TaskTrigger);

        public CreateTriggeredTaskAccessAttribute(Type scheduleAccessor)
            : base(scheduleAccessor)
        {
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var trigger = ExtractPropertyValue<object>(context);

            if (TaskTriggerKind.IsTriggered(trigger) && !IsFunctionEnabled(Function.CreateTriggeredTask))
            {
                context.Result = new BadRequestObjectResult("Triggered tasks are not supported in this configuration");
            }
        }
    }
}
