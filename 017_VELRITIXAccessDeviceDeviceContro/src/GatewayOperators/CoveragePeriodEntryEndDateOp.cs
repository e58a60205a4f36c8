/*
 * Reads the end date of the coverage period as a string through TemplateStringOp, passing its
 * property id, key and index -1 to the base as they are.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// 確認期間（終了日）プロパティのオペレーター
	/// </summary>
	internal class CoveragePeriodEntryEndDateOp : TemplateStringOp
	{
		private const string key = "coveragePeriodEntryEndDateOid";
		private const int index = -1;

		public CoveragePeriodEntryEndDateOp()
		    : base((int)Constants.PropertyIdentifier.CoveragePeriodEntryEndDateOid, key, index)
		{
			// プロパティ識別子の代入
			this.propID = (int)Constants.PropertyIdentifier.CoveragePeriodEntryEndDateOid;
		}
	}
}
