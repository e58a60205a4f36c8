using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// プリンタ被覆率（Avrage Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryAvgPrinterOp : OperatorImpl
	{
		private const string key = "coverageDataEntryAvgPrinterOid";
		private const int lineIndex = 1;
		private const int columnIndex = 1;
		/// <summary>
		/// Every GetAdaptorType call on this object returns this same array instance.
		/// </summary>
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		public CoverageDataEntryAvgPrinterOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryAvgPrinterOid;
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

			// The first IntegerList element is used when there is one; with an empty list, getInt
			// supplies the value instead.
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
