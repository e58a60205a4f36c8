using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators 
{
	/// <summary>
	/// Summary description for DefaultInputName.
	/// </summary>
	public class DefaultInputNameOp : OperatorImpl 
	{
		private string[] keyArray;
		private ContextData[] cxDataArray;
		/// <summary>
		/// Set by the first read and used to index the second read. It keeps its value between
		/// calls.
		/// </summary>
		private int prtInputIndex;
		private int hrDeviceIndex = 1;
		private const int INDEX_DEFAULTINPUT = 0;
		private const int INDEX_INPUTMODELNAME = 1;

		public DefaultInputNameOp() 
		{
			propID = 5046;
			keyArray = new String[] { "prtInputDefaultIndex", "prtInputTrayName" };
		}

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() 
		{
			return new String[] { "Snmp" };
		}

		/// <summary>
		/// processing acquisition of the property value.
		/// </summary>
		/// <param name="idparam"></param>
		/// <returns></returns>
		public override RequestResult GetProperty(Object idparam) 
		{
			//precondition check.
			if(!IsValid()) 
			{
				return null;
			}

			//send message.
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult res = null;
			
			// The default index is read first, because the tray-name read is addressed with it.
			res = sendMessage(INDEX_DEFAULTINPUT, (Hashtable)idparam, this.target);  
			if(res != null) 
			{
				return res;
			} 

			prtInputIndex = cxDataArray[0].getIntAt(0);
			res = sendMessage(INDEX_INPUTMODELNAME, (Hashtable)idparam, this.target);
			if(res != null) 
			{				
				return res;
			}	
			
			//make request result.
			return toRequestResult();
		}

		/// <summary>
		/// Input Model Name
		/// </summary>
		public virtual string InputModelName
		{
			get
			{
				return cxDataArray[INDEX_INPUTMODELNAME].getStringAt(0);
			}
		}

		/// <summary>
		/// Make a result
		/// </summary>
		/// <returns></returns>
		private RequestResult toRequestResult()
		{
			RequestResult result;
			ArrayList list = cxDataArray[0].SubList; //Number of the array of the obtained input model name.
			string inputModelName = InputModelName;  // value of input model name the tray holds.
			
			if(inputModelName != null) {
				// "Multi Purpose Tray", compared without regard to case, is shortened to "MP
				// Tray". Any other name is returned as read.
				if(inputModelName.Equals("Multi Purpose Tray", StringComparison.OrdinalIgnoreCase)){
					inputModelName = "MP Tray";
				}
				result = new RequestResult(inputModelName);
				result.Index = list;
			} else {
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// send message
		/// </summary>
		/// <param name="index"></param>
		/// <param name="idparam"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
		{
			AdaptorMessage message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[index]; 
			message.setType(AdaptorMessage.READ);

			// Device 1 and the tray index are only appended for the tray-name read, and only when
			// the default index is not 0. Otherwise the key is sent with no index.
			if(prtInputIndex != 0 && index == INDEX_INPUTMODELNAME) 
			{
				message.addIndex(hrDeviceIndex);
				message.addIndex(prtInputIndex);
			}
			
			message.setParameter(idparam);
			cxDataArray[index] = this.context.sendMessage(adaptor, dt, message);
			ErrorObject eo = this.context.getError();
			
			if (eo.Error) 
			{
				return new ErrorResult(eo);
			}	
			return null;
		}
	}
}
