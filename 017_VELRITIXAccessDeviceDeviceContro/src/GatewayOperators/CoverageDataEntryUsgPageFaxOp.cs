using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// FAX被覆率（Usage Page Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryUsgPageFaxOp : OperatorImpl
	{
		private const string key = "coverageDataEntryUsgPageFaxOid";
		/// <summary>
		/// Line 4, column 1 matches the average FAX operator, and only the key differs.
		/// </summary>
		private const int lineIndex = 4;
		private const int columnIndex = 1;
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		public CoverageDataEntryUsgPageFaxOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryUsgPageFaxOid;
		}

		/// <summary>
		/// アダプタ名を返す
		/// </summary>
		/// <returns>アダプタ名</returns>
		public override string[] GetAdaptorType()
		{
			return this.adaptorTypes;
		}

		/// <summary>
		/// Snmp通信でOIDを指定して値を取得する
		/// </summary>
		/// <param name="idparam">パラメータ</param>
		/// <returns>実行結果</returns>
		public override RequestResult GetProperty(object idparam)
		{
			RequestResult result = null;
			AdaptorMessage sendMessage = AdaptorMessage.create(this.adaptor);

			sendMessage.Key = key;
			sendMessage.setType((int)AdaptorMessage.Command.GET);
			sendMessage.setParameter((Hashtable)idparam);

			sendMessage.addIndex(lineIndex); // Line
			sendMessage.addIndex(columnIndex); // Column

			ContextData returnContext = this.context.sendMessage(this.adaptor, this.target, sendMessage);
			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			// As in the average FAX operator, the whole IntegerList is returned, which callers read
			// as a vector.
			result = new RequestResult(returnContext.IntegerList);

			return result;
		}
	}
}
