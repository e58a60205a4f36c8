/*
 * Decides whether a change from old to new value qualifies.
 */
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.RuleChecker.Abstract
{
	public interface IRuleChecker
	{
		bool IsQualifed(Object oldVal, Object newVal, Object target);
	}
}
