/*
 * Generic contract for handlers that act on a model of type T using the rule service.
 */
using VELRITIX.Manager.Rule.Service.Abstract;

namespace VELRITIX.Manager.Rule.EventHandler.Abstract
{
    public interface IEventHandler<T>
    {
        void HandleEvent(T model, IRuleService ruleService);
    }
}
