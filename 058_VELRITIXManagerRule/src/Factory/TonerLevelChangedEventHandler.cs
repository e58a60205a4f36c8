using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Manager.Rule.Factory
{
    /// <summary>
    /// Represents the TonerLevelChangedEventHandler .
    /// </summary>
    public class TonerLevelChangedEventHandler : PropertyChangedEventHandler
    {
        /// <summary>
        /// Sends the specifed PropertyChangedModel to all the configured rules.
        /// </summary>
        /// <param name="model"> The event model, representing the property details whose state is changed.</param>
        /// <param name="ruleService"> The RuleService object.</param>
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // The first call dispatches the model with its incoming property, before that property
            // is overwritten.
            base.HandleEvent(model, ruleService);
            // The model is changed in place, so the caller sees Property as TonerLevel after this
            // returns, and the second dispatch sends the same values under TonerLevel.
            model.Property = TrackedProperty.TonerLevel;
            //Send the toner level change to the rules
            base.HandleEvent(model, ruleService);
        }
    }
}
