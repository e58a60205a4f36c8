using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// プリンタ被覆率（Usage Page Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryUsgPagePrinterOp : Operators.TemplateIntArrayOp
	{
		private const string key = "coverageDataEntryUsgPagePrinterOid";
		private const int lineIndex = 1;
		private const int columnIndex = 1;
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		/// <summary>
		/// The base receives only lineIndex; columnIndex is used only by the overriding GetProperty
		/// below.
		/// </summary>
		public CoverageDataEntryUsgPagePrinterOp()
		    : base((int)Constants.PropertyIdentifier.CoverageDataEntryUsgPagePrinterOid, key, lineIndex)
		{
			// プロパティ識別子の代入
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryUsgPagePrinterOid;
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
			// A non-null idparam that is not a Hashtable throws InvalidCastException at this cast.
			sendMessage.setParameter((Hashtable)idparam);
			sendMessage.addIndex(lineIndex); // Line
			sendMessage.addIndex(columnIndex); // Column

			ContextData returnContext = this.context.sendMessage(this.adaptor, this.target, sendMessage);
			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			// With a non-empty IntegerList the first element is returned; otherwise getInt gives
			// the value.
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
