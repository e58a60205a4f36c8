/*
 * Reads the start date of the coverage period as a string through TemplateStringOp, with its own
 * key and property id and the same index -1 as the end-date operator.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// 確認期間（開始日）プロパティのオペレーター
	/// </summary>
	internal class CoveragePeriodEntryStartDateOp : TemplateStringOp
	{
		private const string key = "coveragePeriodEntryStartDateOid";
		private const int index = -1;

		public CoveragePeriodEntryStartDateOp()
		    : base((int)Constants.PropertyIdentifier.CoveragePeriodEntryStartDateOid, key, index)
		{
			// プロパティ識別子の代入
			this.propID = (int)Constants.PropertyIdentifier.CoveragePeriodEntryStartDateOid;
		}
	}
}
