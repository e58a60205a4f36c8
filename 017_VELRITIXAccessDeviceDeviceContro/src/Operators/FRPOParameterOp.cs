using System;
using System.Collections;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators {


	/// <summary>
	/// Summary description for FRPOParameterOp.
	/// </summary>
	public class FRPOParameterOp : OperatorImpl {

		private string[] keyArray;
		private ContextData[] cxDataArray;
		/// <summary>
		/// The write is always indexed by device 1.
		/// </summary>
		private int hrDeviceIndex = 1;
		private const int INDEX_FRPOPARAM = 0;

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

		/// <summary>
		/// Only a write is defined here, and it is sent to kcprtFirmParamCurrentRegister.
		/// </summary>
		public FRPOParameterOp() {
			propID = 5900;
			keyArray = new String[] {"kcprtFirmParamCurrentRegister" };
		}

		/// <summary>
		/// FRPO Parameter processing setting of the property value.
		/// Sequence message.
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
			if(!isWritable) {
				return new ErrorResult(Operator_Fields.OP_READ_ONLY);
			}

			//Argument check.
			if(!(value is ArrayList)) {
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}

			//FRPO Parameter to value as the original data.
			string stgValue = setFRPOParameter(value);
			if(stgValue == null) {
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}
            
			// A new result array is made for each write, so the reply comes only from this
			// request.
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult res = null;
			res = sendMessage(INDEX_FRPOPARAM, (Hashtable)idparam, this.target, stgValue);
			if(res != null) {
				return res;
			}

			//make request result.
			return toRequestResult();
		}

		private RequestResult toRequestResult()
		{
			RequestResult result;
			ArrayList list = cxDataArray[0].SubList;
			// The result is the string the device returns for the write, not the value that was
			// sent.
			string fmVersion = getFRPOParameter(); 

			if(fmVersion != null) {
				result = new RequestResult(fmVersion);
				result.Index = list;
			} else {
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// Make a message, send to Adaptor to execute
		/// </summary>
		/// <param name="index"></param>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <param name="sValue"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, Object sValue) {
			AdaptorMessage message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[index];
			message.setType(AdaptorMessage.WRITE);
			message.addIndex(hrDeviceIndex);
			message.setParameter(idparam);
			message.Value = (String)sValue;

			cxDataArray[index] = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			}
			return null;
		}

		/// <summary>
		/// Get Value from the arguments to be assigned to the Snmp(FRPO Parameter)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string setFRPOParameter(Object value)
		{
			StringBuilder wBuilder = new StringBuilder();
			char datePadding = (char)0x00;
			string requestData = (string)((ArrayList)value)[0];
			char timeLength = (char)(int)((ArrayList)value)[1];

			wBuilder.Append(requestData);
			wBuilder.Append(datePadding);
			wBuilder.Append(timeLength);

			return wBuilder.ToString();
		}

		/// <summary>
		/// Convert the value of the Snmp obtained in FRPO Value
		/// </summary>
		/// <returns></returns>
		private string getFRPOParameter()  
		{
			return cxDataArray[0].getStringAt(INDEX_FRPOPARAM);
		}
	}
}
