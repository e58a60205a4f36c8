/*
 * Fetches one integer over SNMP. GetProperty builds a GET message for a fixed key, points it at
 * one table cell and sends it through the operator's context, then turns the reply into a
 * RequestResult. An error reported by the context, or a null reply, comes back as an ErrorResult
 * instead.
 */
using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.GatewayOperators
{
	/// <summary>
	/// カラー寿命カウンタープロパティのオペレーター
	/// </summary>
	class ColorLifeCountOp : OperatorImpl
	{
		private const string key = "deviceLifeColorLifeCounter";
		private const int index = 1;

		public ColorLifeCountOp()
		{
			this.propID = (int)Constants.PropertyIdentifier.DeviceLifeColorLifeCounter;
		}

		/// <summary>
		/// アダプタ名を返す
		/// </summary>
		/// <returns>アダプタ名</returns>
		public override string[] GetAdaptorType()
		{
			return new string[] { "Snmp" };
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
			// The same index 1 is added for both row and column, so the cell read is row 1, column
			// 1.
			sendMessage.addIndex(index); // 行カウンタ
			sendMessage.addIndex(index); // 列カウンタ
			ContextData returnContext = this.context.sendMessage(this.adaptor, this.target, sendMessage);
			ErrorObject err = this.context.getError();

			if (err.Error || returnContext == null)
			{
				return new ErrorResult(err);
			}

			// A reply with an integer list gives its first element; a null or empty list falls
			// back to the single value from getInt.
			if (returnContext.IntegerList != null && returnContext.IntegerList.Count > 0)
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
