/*
 * Reads one registration value from the device over SNMP and returns it as a name. GetProperty
 * sends a GET for the key set in the constructor at index 0 and keeps the reply in cxData.
 * ToRequestResult then turns any transport error into an ErrorResult. On success, the first
 * integer of the reply is passed to GetEnumString together with the RegistrationStatus type, and a
 * null name becomes an unexpected-response error. cxData holds only the latest reply, so the
 * conversion must run right after the send that filled it.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class DordalixDeviceRegistrationOp : OperatorImpl
    {
        private string key;
        private ContextData cxData;
        private int hrDeviceIndex = 0;

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public DordalixDeviceRegistrationOp()
        {
            propID = 60032;
            key = "kmTDRSdeviceAgentRegistrationType";
        }

        /// <summary>
        /// Returns the first string of the last reply, cut at the first NUL character; for example
        /// "ab\0cd" yields "ab", and a string with no NUL is returned whole.
        /// </summary>
        private string RegistrationStatus
        {
            get
            {
                string halOutput = cxData.getStringAt(0);
                int dataEnd = halOutput.IndexOf('\0');
                if (dataEnd != -1)
                {
                    halOutput = halOutput.Substring(0, dataEnd);
                }

                return halOutput;
            }
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.ACTION_TYPE_GET);
            message.setParameter((Hashtable)idparam);
            // hrDeviceIndex is 0, so this GET always addresses index 0.
            message.addIndex(hrDeviceIndex);
            cxData = context.sendMessage(adaptor, target, message);
            ErrorObject errorObj = context.getError();
            return ToRequestResult(errorObj);
        }

        private RequestResult ToRequestResult(ErrorObject errObj)
        {
            RequestResult result;
            if (errObj.Error)
            {
                result = new ErrorResult(errObj);
            }
            else
            {
                string registrationStatus = GetRegistrationStatus();
                if (registrationStatus != null)
                {
                    result = new RequestResult(registrationStatus);
                }
                else
                {
                    result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
            }

            return result;
        }

        private string GetRegistrationStatus()
        {
            int index = cxData.getIntegerAt(0);

            return GetEnumString(typeof(RegistrationStatus), index);
        }
    }
}
