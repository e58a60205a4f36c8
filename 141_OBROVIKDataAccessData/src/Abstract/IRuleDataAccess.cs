using System.Collections.Generic;
using VELRITIX.DataAccess.Data.Rule.Model;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Trigger settings of the rules that react to application events.
    /// </summary>
    public interface IRuleDataAccess
    {
        /// <summary>
        /// Trigger settings of the enabled tasks that are triggered by the application event.
        /// </summary>
        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int applicationEventId);
    }
}
