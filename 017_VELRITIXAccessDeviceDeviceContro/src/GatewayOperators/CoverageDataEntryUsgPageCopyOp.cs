using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// コピー被覆率（Usage Page Coverage）プロパティのオペレーター
	/// </summary>
	internal class CoverageDataEntryUsgPageCopyOp : OperatorImpl
	{
		private const string key = "coverageDataEntryUsgPageCopyOid";
		/// <summary>
		/// This is the same line and column as the average copy operator; only the key and property
		/// id differ.
		/// </summary>
		private const int lineIndex = 2;
		private const int columnIndex = 1;
		private readonly string[] adaptorTypes = new string[] { "Snmp" };

		public CoverageDataEntryUsgPageCopyOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.CoverageDataEntryUsgPageCopyOid;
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
			// idparam is cast to Hashtable, so any non-null argument of another type throws
			// InvalidCastException here.
			sendMessage.setParameter((Hashtable)idparam);

			sendMessage.addIndex(lineIndex); // Line
			sendMessage.addIndex(columnIndex); // Column

			ContextData returnContext = this.context.sendMessage(this.adaptor, this.target, sendMessage);
			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			// One value comes back: the first item of IntegerList if it has any, otherwise getInt.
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
