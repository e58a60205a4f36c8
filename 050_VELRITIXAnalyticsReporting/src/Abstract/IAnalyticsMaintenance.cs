/*
 * Declares one parameterless maintenance operation that returns nothing.
 */
namespace VELRITIX.Analytics.Reporting.Abstract
{
	public interface IAnalyticsMaintenance
	{
		void MaintainOutOfOperationInfo();
	}
}
