using VELRITIX.DataAccess.Data.Rule.Model;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Ioc;


namespace VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers
{
    /// <summary>
    /// Runs every rule of the base property, then also runs the everytime check for the rules
    /// stored under property id 28.
    /// </summary>
    public class TonerPredictionEventHandler :PropertyChangedEventHandler
    {
        /// <summary>
        /// Handle the event when Toner prediction property changed
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ruleService"></param>
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // 1. Call base handle event
            base.HandleEvent(model, ruleService);
            // The view ids are fetched a second time, because the base call does not hand back its
            // result.
            var viewids = GetViewIds(model.DeviceId);
            // 2. Get rule sets when the Toner prediction is changed
            var rulesets = ruleService.GetTriggerSettingForPropertyChangedEvent(28, model.DeviceId, viewids);
            // 3. Execute Everytime
            foreach (TriggerSettingData r in rulesets)
            {
                // Every rule found for id 28 goes through the everytime check, whatever its
                // trigger setting is. The model still carries the original property, so the
                // descriptor and the rule checker are chosen for that property.
                this.ExecuteEverytime(model, ruleService, r);
            }
        }
    }
}
