/*
 * Reads or writes a device host name over SNMP through one of two keys, kmHostName or ibHostName,
 * chosen by logicType. For ImageCenterA, a read first asks the NICVersionOp helper for its version
 * and goes straight to ibHostName when that contains "IB-". Otherwise it tries kmHostName and
 * falls back to ibHostName on any error except a timeout. ImageCenterB uses only ibHostName, and
 * any other logic type gets OP_UNEXPECTED_RESPONSE. The init, SetAdaptor and SetTarget overrides
 * hand the same settings to the helper so its read can run.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;


namespace VELRITIX.AccessDevice.DeviceController.Operators {
	public class HostNameOp : OperatorImpl {
        /// <summary>
        /// Helper whose version string decides the ImageCenterA read path; init always gives it
        /// property 5019.
        /// </summary>
        private NICVersionOp nicOperator = new NICVersionOp();
        /// <summary>
        /// Compared against the upper-cased version, so "ib-" also matches.
        /// </summary>
        private string IB = "IB-";

        public override int init(String modelName, int propID) {
			nicOperator.init(modelName, 5019);
			return base.init(modelName, propID);
		}

		/// <summary>
		/// The helper gets the adaptor before the base call so its GetProperty can send through the
		/// same adaptor.
		/// </summary>
		public override void SetAdaptor(Core.Adaptors.Adaptor adaptor) {
			nicOperator.SetAdaptor(adaptor);
			base.SetAdaptor(adaptor);
		}

		public override void SetTarget(Core.Adaptors.Target target) {
			nicOperator.SetTarget(target);
			base.SetTarget(target);
		}

		private string[] keyArray;
		/// <summary>
		/// One slot per key; toRequestResult reads the slot of the key that was just sent.
		/// </summary>
		private ContextData[] cxDataArray;
		private const int INDEX_KMHOSTNAME = 0;
        
        private const int INDEX_IBHOSTNAME = 1;

		public HostNameOp() {
			propID = 5021;
            // Key order must match the INDEX_ constants, which select both the key and the result
            // slot.
            keyArray = new string[] { "kmHostName", "ibHostName" };
            cxDataArray = new ContextData[keyArray.Length];
		}

		/// <summary>
		/// Get Adaptor Type.
		/// </summary>
		/// <returns>Adaptor instance</returns>
		public override String[] GetAdaptorType() {
			return new String[] { "Snmp" };
		}

        /// <summary>
		/// Printer Host.processing acquisition property value. 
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
            RequestResult result;
            switch (this.logicType)
            {
                case (int)DeviceModel.ModelTypes.ImageCenterA:
                    var nicRes = nicOperator.GetProperty(idparam);
                    // A failed helper read does not stop the lookup; it just leads to the
                    // kmHostName attempt.
                    if (!nicRes.isError() && nicRes.StringValue.ToUpper().Contains(IB))
                    {
                        goto case (int)DeviceModel.ModelTypes.ImageCenterB;
                    }
                    result = sendMessage(INDEX_KMHOSTNAME, (Hashtable)idparam, this.target, null);
                    if (result != null)
                    {
                        // Only a timeout ends here; any other error retries with ibHostName, whose
                        // result or error is then returned.
                        if (result.getError() == Operator_Fields.OP_TIMEOUT)
                            return result;

                        goto case (int)DeviceModel.ModelTypes.ImageCenterB;
                    }
                    //make request result.
                    return toRequestResult(INDEX_KMHOSTNAME);
                case (int)DeviceModel.ModelTypes.ImageCenterB:
                    result = sendMessage(INDEX_IBHOSTNAME, (Hashtable)idparam, this.target, null);
                    if (result != null)
                    {
                        return result;
                    }
                    //make request result.
                    return toRequestResult(INDEX_IBHOSTNAME);
                default:
                    result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    return result;
            }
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
			if(!isWritable) {
				return new ErrorResult(Operator_Fields.OP_READ_ONLY);
			}

			//Argument check.
			if(!(value is string)){
				// Only a string value is written; any other type returns OP_INVALID_PARAMETER
				// before a message is sent.
				return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
			}

            RequestResult result;
            switch (this.logicType)
            {
                case (int)DeviceModel.ModelTypes.ImageCenterA:
                    // Writes skip the helper check and always try kmHostName first on
                    // ImageCenterA.
                    result = sendMessage(INDEX_KMHOSTNAME, (Hashtable)idparam, this.target, value);
                    if (result != null)
                    {
                        if (result.getError() == Operator_Fields.OP_TIMEOUT)
                            return result;

                        goto case (int)DeviceModel.ModelTypes.ImageCenterB;
                    }
                    //make request result.
                    return toRequestResult(INDEX_KMHOSTNAME);
                case (int)DeviceModel.ModelTypes.ImageCenterB:
                    result = sendMessage(INDEX_IBHOSTNAME, (Hashtable)idparam, this.target, value);
                    if (result != null)
                    {
                        return result;
                    }
                    //make request result.
                    return toRequestResult(INDEX_IBHOSTNAME);
                default:
                    result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    return result;
            }
		}

		/// <summary>
		/// Ready to send the results
		/// </summary>
		/// <returns></returns>
		private RequestResult toRequestResult(int index) {
			RequestResult result;
			ArrayList list = cxDataArray[index].SubList;

			// A missing string in the reply gives OP_UNEXPECTED_RESPONSE instead of an empty name.
			string str = cxDataArray[index].getStringAt(0);
            if (str != null)
            {
                result = new RequestResult(str);
                // The reply's SubList is passed back as the result's Index.
                result.Index = list;
            }
            else
            {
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
		/// <param name="value"></param>
		/// <returns>Null when successfully. An instance of the ErrorResult when failed.</returns>
		private RequestResult sendMessage(int index, Hashtable idparam, Target dt, Object value) 
		{
			AdaptorMessage message = AdaptorMessage.create(adaptor);
			message.Key = keyArray[index];
			// A null value marks a read; SetProperty always passes a string it has already
			// checked.
			if(value == null) {
				message.setType(AdaptorMessage.READ);
				message.setParameter(idparam);
			} else { 
				message.setType(AdaptorMessage.WRITE);
                // The index is the constant's value, not the key sent: ImageCenterA writes with
                // index 1 even after falling back to ibHostName, and ImageCenterB writes with
                // index 0.
                if (this.logicType == (int)DeviceModel.ModelTypes.ImageCenterA)
                    message.addIndex(INDEX_IBHOSTNAME);
                else
                    message.addIndex(INDEX_KMHOSTNAME);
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
