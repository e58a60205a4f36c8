using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// Summary description for GeneralConfiguration.
	/// </summary>
	public class GeneralConfigOp : OperatorImpl {
		private string key;
		private ContextData cxData;

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

		public GeneralConfigOp() {
			propID = 5018;
			key = "prtGeneralConfigChanges";
		}

		/// <summary>
		/// General Configuration processing acquisition property value. 
		/// Sequence message.
		/// </summary>
		/// <param name="idparam">Identification parameters</param>
		/// <returns>Acquisition result</returns>
		public override RequestResult GetProperty(Object idparam) {
			//precondition check.
			if(!IsValid()) {
				return null;
			}
			// Send the message.
			AdaptorMessage message;
			message = AdaptorMessage.create(adaptor);
			message.Key = key;
			message.setType(AdaptorMessage.READ);
			// The reply is read as a counter of configuration changes and returned as an integer.
			message.setParameter((Hashtable)idparam);
			
			cxData = this.context.sendMessage(adaptor, target, message);
			ErrorObject eo = this.context.getError();
			RequestResult result;
			if (eo.Error) {
				result = new ErrorResult(eo);
			} else {
				//make request result.
				result = new RequestResult(cxData.getIntegerAt(0));
			}
			return result;
		} 
	}
}
