using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Summary description for FullColorPageCountOp.
	/// </summary>
	public class FullColorPageCountOp : OperatorImpl {

		private string[] keyArray;
		private ContextData cxData;
		/// <summary>
		/// This is the second table index. It is set per model before sendMessage is called.
		/// </summary>
		private int kmColorModeIndex;
		private const int INDEX_MFP_COUNTER = 0;
		private const int INDEX_COUNTER = 1;

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

		public FullColorPageCountOp() {
			propID = 5039;
			keyArray = new String[] {"kmMFPColorModeCounterItem",
										 "kmColorModeCounterItem"};
		}

		/// <summary>
		/// Full Color Page Count processing acquisition property value. 
		/// Sequence message.
		/// </summary>
		/// <param name="idparam"></param>
		/// <returns></returns>
		public override RequestResult GetProperty(Object idparam) {

			//precondition check.
			if(!IsValid()) {
				return null;
			}
			
			//send message.
			RequestResult result = null;
			// Every call starts from zero. The per-model branches either add up several readings
			// or assign a single one.
			int pageCount = 0;
			switch(this.logicType) {
			// On this model, the counters at color-mode index 3 are added up over device indexes 1
			// to 4. An error at index 4 ends the loop with the sum of 1 to 3; any other is returned.
			case (int)DeviceModel.ModelTypes.ImageCenterA:
				kmColorModeIndex = 3;
				for(int i = 1; i <= 4; i++) { 
					result = sendMessage(i, INDEX_MFP_COUNTER, (Hashtable)idparam, this.target);
					if(result != null) {
						if(result.isError() && i != 4) {
							return result;
						}
						if(i == 4) {
							break;
						}
						return result;
					}
					pageCount += cxData.getIntAt(0);
					result = null;
				}
				break;
			// This model has one reading at device 1, color-mode index 2.
			case (int)DeviceModel.ModelTypes.GenericB:
				kmColorModeIndex = 2;
				int hrDeviceIndex = 1;
				result = sendMessage(hrDeviceIndex, INDEX_COUNTER, (Hashtable)idparam, this.target);
				if(result != null) {
					return result;
				}
				pageCount = cxData.getIntAt(0);
				break;
			case (int)DeviceModel.ModelTypes.PagisD:
				// These models go to RicohCounterOp with the three counter codes it takes as
				// input.
				return (new RicohCounterOp(modelName,propID,adaptor,target)).GetProperty(new int[]{403,203,303});
			case (int)DeviceModel.ModelTypes.GenericCorpD:
				// Same summing over device indexes 1 to 4 as above, but at color-mode index 2.
				kmColorModeIndex = 2;
				for(int i = 1; i <= 4; i++) { 
					result = sendMessage(i, INDEX_MFP_COUNTER, (Hashtable)idparam, this.target);
					if(result != null) {
						if(result.isError() && i != 4) {
							return result;
						}
						if(i == 4) {
							break;
						}
						return result;
					}
					pageCount += cxData.getIntAt(0);
					result = null;
				}
				break;
			// Model types not listed here are reported as OP_UNEXPECTED_RESPONSE.
			default:
				return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			
			//make request result.
			return new RequestResult(pageCount);
		}

		/// <summary>
		/// Make a message, send to Adaptor to execute
		/// </summary>
		/// <param name="hrDeviceIndex"></param>
		/// <param name="keyIndex"></param>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private ErrorResult sendMessage(int hrDeviceIndex, int keyIndex, Hashtable idparam, Target dt) {
			AdaptorMessage message;

			// Send the message.
			message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[keyIndex];
			message.setType(AdaptorMessage.READ);
			// The indexes are appended in order: device first, then color mode. The device reads
			// them in that order.
			message.addIndex(hrDeviceIndex);
			message.addIndex(kmColorModeIndex);
			message.setParameter(idparam);
			cxData = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			}
				
			return null;
		}
	}
}
