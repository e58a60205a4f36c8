using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace  VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// コピー被覆率（Avrage Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryAvgCopyOp : OperatorImpl
	{
		private const string key = "coverageDataEntryAvgCopyOid";
		private const int lineIndex = 2;
		private const int columnIndex = 1;
		/// <summary>
		/// GetAdaptorType returns this array itself, not a copy, so a caller that changes it also
		/// changes what later calls return.
		/// </summary>
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		public CoverageDataEntryAvgCopyOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryAvgCopyOid;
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

			// A non-empty IntegerList gives its first element; otherwise getInt supplies the
			// value.
			if (returnContext.IntegerList.Count > 0)
			{
				result = new RequestResult(returnContext.IntegerList[0]);
			}
			else
			{
				result = new RequestResult(returnContext.getInt());
			}

			return result;
		}
	}
}
