using System;
using System.Collections;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	/// <summary>
	/// MFPFirmwareVersionsOp
	/// </summary>
	public class MFPFirmwareVersionsOp : OperatorImpl { 
		/// <summary>
		/// The key list is static, so every instance uses the same key list. Each instance
		/// keeps its own read results.
		/// </summary>
		protected static string[] keyArray; 
		protected ContextData[] cxDataArray;

		/// <summary>
		/// The arrays are only created when still null, so later instances reuse the key list.
		/// </summary>
		public MFPFirmwareVersionsOp() { 
			if(keyArray == null) {
				keyArray = new string[]{"kmFirmwareVersion"};
			}
			if(cxDataArray == null) {
				cxDataArray = new ContextData[keyArray.Length ];
			}
		}

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}
	
		/// <summary>
		/// processing acquisition of the property value.
		/// Sequence message.
		/// </summary>
		/// <param name="idparam"></param>
		/// <returns></returns>
		public override RequestResult GetProperty(Object idparam) {
			if(!IsValid()) {
				return null;
			}
			// The read goes first. A read error is returned as is, without building a result.
			return sendMessage((Hashtable)idparam, this.target) ?? toRequestResult(idparam);
		}

		private RequestResult toRequestResult(Object idparam) {
			RequestResult result;
			ArrayList list = cxDataArray[0].SubList;
			string fmVersion = getFirmwareVersion(idparam); 
			if(fmVersion != null) {
				result = new RequestResult(fmVersion);
				result.Index = list;
			} else {
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		private string getFirmwareVersion(Object idparam)
		{

			string versionInfo = null;

			// With an idparam, only the entry at logicType - 1 is returned, so logicType 1 gives
			// entry 0. Without one, all entries are joined with ':', for example "A:B:C", and then
			// trimmed.
			if(idparam != null) {
				versionInfo = getFirmwareVersionAt(logicType - 1);
			} else {			
				ArrayList list = cxDataArray[0].SubList;
				StringBuilder firmWares = new StringBuilder();
				for(int i = 0; i < list.Count; i++) {					
					// Until something has been appended, no leading separator is written. An empty
					// entry therefore adds no ':' before the next one.
					if(firmWares.Length == 0) {
						firmWares.Append(getFirmwareVersionAt(i));
						continue;
					}
					firmWares.Append(":").Append(getFirmwareVersionAt(i)); 
				}
				versionInfo = firmWares.ToString().Trim();
			}
			return versionInfo;
		}

		private string getFirmwareVersionAt(int fmIndex) 
		{

			string versionInfo = null;

			versionInfo = cxDataArray[0].getStringAt(fmIndex);

			if(!String.IsNullOrEmpty(versionInfo))
			{
				// Cuts the string at the first NUL, so "2.0\0junk" becomes "2.0".
				int termination = versionInfo.IndexOf('\0');
  
				if(termination != -1) 
				{
					versionInfo = versionInfo.Substring(0, termination);
				}
			}

			return versionInfo;
		}

		/// <summary>
		/// Make a message, send to Adaptor to execute
		/// </summary>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private ErrorResult sendMessage(Hashtable idparam, Target dt)
		{
			AdaptorMessage message;

			// Send the message.
			message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[0];
			message.setType(AdaptorMessage.READ);
			cxDataArray[0] = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			if (eo.Error) {
				return new ErrorResult(eo);
			} 

			return null;
		}
	}
}
