using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Summary description for FRPOValueOp.
	/// </summary>
	public class FRPOValueOp : OperatorImpl {
		private string[] keyArray;
		private ContextData[] cxDataArray;
		/// <summary>
		/// Writes are indexed by device 1. Reads send no index.
		/// </summary>
		private int hrDeviceIndex = 1;
		private const int INDEX_FRPOVALUE = 0;
		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

		/// <summary>
		/// Reads and writes both use kcprtFirmParamCurrentValue.
		/// </summary>
		public FRPOValueOp() {
			propID = 5901;
			keyArray = new String[] {"kcprtFirmParamCurrentValue"};
		}
		
		/// <summary>
		/// FRPO Value processing acquisition of the property value.
		/// Sequence message.
		/// </summary>
		/// <param name="idparam"></param>
		/// <returns></returns>
		public override RequestResult GetProperty(Object idparam) {
			//precondition check.
			if(!IsValid()) {
				return null;
			}
			// A new result array is made on each call, so a failed read never leaves a value from
			// an earlier call.
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult res = null;
			res = sendMessage(INDEX_FRPOVALUE, (Hashtable)idparam, this.target, null);
			if(res != null) {
				return res;
			}
			//make request result.
			return toRequestResult();
		}

		private RequestResult toRequestResult() {
			RequestResult result;
			ArrayList list = cxDataArray[0].SubList;
			
			// A null string from the device is reported as OP_UNEXPECTED_RESPONSE.
			string fmVersion = cxDataArray[0].getStringAt(INDEX_FRPOVALUE);
			if(fmVersion != null) {
				result = new RequestResult(fmVersion);
				result.Index = list;
			} else {
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// Setting the property value. Formerly send a message.
		/// </summary>
		/// <param name="idparam"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public override RequestResult SetProperty(Object idparam, Object value) {
			//precondition check.
			if(!IsValid()) {
				return null;
			}

			//Determining the property
			RequestResult result;
			if(!isWritable) {
				result = new ErrorResult(Operator_Fields.OP_READ_ONLY);
				return result;
			}

			//Argument check.
			if(!(value is String)){
				result = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
				return result;
			}

			cxDataArray = new ContextData[keyArray.Length];
			result = sendMessage(INDEX_FRPOVALUE, (Hashtable)idparam, this.target, value);
			if(result != null) {
				return result;
			}
			
			//make request result.
			return toRequestResult();
		}

		/// <summary>
		/// Make a message, send to Adaptor to execute
		/// </summary>
		/// <param name="index"></param>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <param name="value"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private RequestResult sendMessage(int index, Hashtable idparam, Target dt, Object value)
		{
			AdaptorMessage message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[index];
			// A null value means read. Any other value is written. This is why a write cannot send
			// null.
			if(value == null) {
				message.setType(AdaptorMessage.READ);
				message.setParameter(idparam);
			} else { 
				message.setType(AdaptorMessage.WRITE);
				message.addIndex(hrDeviceIndex);
				message.setParameter(idparam);
				message.Value = value;
			}
			cxDataArray[index] = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			}
			return null;
		}
	}
}
