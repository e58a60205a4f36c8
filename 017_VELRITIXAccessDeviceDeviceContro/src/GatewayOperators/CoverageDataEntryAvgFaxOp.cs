using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// FAX被覆率（Avrage Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryAvgFaxOp : OperatorImpl
	{
		private const string key = "coverageDataEntryAvgFaxOid";
		private const int lineIndex = 4;
		private const int columnIndex = 1;
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		public CoverageDataEntryAvgFaxOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryAvgFaxOid;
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

			// The list is passed unchanged, so an empty list gives an empty result and there is no
			// fallback to getInt.
			result = new RequestResult(returnContext.IntegerList);

			return result;
		}
	}
}
