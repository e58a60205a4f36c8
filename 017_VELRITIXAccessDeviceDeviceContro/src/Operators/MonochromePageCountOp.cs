/*
 * Reads the monochrome page count over Snmp, choosing the method from logicType. Light logic sums
 * kmMFPColorModeCounterItem over device indexes 1 to 4, Std logic reads kmColorModeCounterItem at
 * device index 1, and Ricoh logic hands the work to RicohCounterOp. sendMessage stores each reply
 * in cxData, so the caller must read it before the next request overwrites it.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// 白黒ページ数を取得
	/// </summary>
	public class MonochromePageCountOp : OperatorImpl
	{
		/// <summary>
		/// Keyのインデックス
		/// </summary>
		private const int INDEX_MFP_COUNTER			= 0;
		private const int INDEX_COUNTER				= 1;
		

		private string[] keyArray;
		private ContextData cxData = null;
		/// <summary>
		/// Second index added to every message, after the device index.
		/// </summary>
		private const int kmColorModeIndex = 1;

		/// <summary>
		/// MonochromePageCountOpのコンストラクタ<br />
		/// </summary>
		public MonochromePageCountOp()
		{
			
			this.propID = (int)DeviceProperty.MonochromePageCount;
			// This class sends only the first two keys: Light uses position 0 and Std uses
			// position 1.
			this.keyArray = new string [] {"kmMFPColorModeCounterItem", "kmColorModeCounterItem", "ricohEngCounterType", "ricohEngCounterValue" };

		}
		
		/// <summary>
		/// 取得可能なアダプタ名を取得する<br />
		/// </summary>
		/// <returns>取得可能アダプタ名リスト</returns>
		public override string[] GetAdaptorType()
		{
			return new string [] {"Snmp"};
		}

		/// <summary>
		/// 属性の取得<br />
		/// </summary>
		/// <param name="idparam">指示情報</param>
		/// <returns>成功時取得データ、失敗時ErrorResult</returns>
		public override RequestResult GetProperty(object idparam)
		{

			if ( this.IsValid() == false )
			{
				return null;
			}

			
			RequestResult	req		= null;
			int				nResult = 0;

			switch (this.logicType)
			{
				case (int)eLogicType.Light:
				{
					// An error at device index 1, 2 or 3 returns that error. An error at index 4
					// ends the loop and keeps the running sum, so readings of 100, 200 and 300
					// with index 4 failing give 600.
					for (int i = 1; i <= 4; ++i) //"kmMFPColorModeCounterItem"
					{
						req = this.sendMessage(i, 0, (Hashtable)idparam, this.target);
						if (null != req) //取得出来ていない
						{
							if (req.isError() == true && i != 4) //何かエラーをおこしていたら
							{
								return req; //失敗要求を返す。
							}
							if (i == 4 ){
								break;
							}
							else {
								return req;
							}
						}

						nResult += this.cxData.getIntAt(0);
						req = null;
					}
					break;
				}
				case (int)eLogicType.Std:
				{
					int i = 1;
					//"kmColorModeCounterItem"
					req = this.sendMessage(i, 1, (Hashtable)idparam, this.target); 
					if (null != req) //取得出来ていない
					{
						return req;
					}
					nResult = this.cxData.getIntAt(0);
					break;
				}
				case (int)eLogicType.Ricoh:
				{
					RicohCounterOp ricoh = new RicohCounterOp(this.modelName, this.propID, adaptor, target);
					// Returns RicohCounterOp's result directly, so nResult plays no part for
					// Ricoh.
					return ricoh.GetProperty(new int[]{401,201,301});
				}
				default:
				{
					// Any other logic type fails without contacting the device.
					return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
				}
			}
			return new RequestResult(nResult); //返事を返す
		}

		private ErrorResult sendMessage(int hrDeviceIndex, int keyIndex, Hashtable idparam, Target dt)
		{
			AdaptorMessage message = AdaptorMessage.create(this.adaptor);
			message.Key = this.keyArray[keyIndex];
			message.setType			(AdaptorMessage.TypeRequest);
			message.addIndex(hrDeviceIndex);
			message.addIndex(kmColorModeIndex);
			message.setParameter	(idparam);

			this.cxData = this.context.sendMessage(this.adaptor, dt, message);
			ErrorObject err = this.context.getError();

			if (err.Error)
			{
				return new ErrorResult(err);
			}

			return null;
		} 
	}
}
