/*
 * Supplies the rule checker that judges changes of a given tracked property.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract
{
	public interface ITrackedPropertyRuleCheckerFactory
	{
		IRuleChecker GetRuleChecker(TrackedProperty property);
	}
}
