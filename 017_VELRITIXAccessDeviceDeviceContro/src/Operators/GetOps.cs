/*
 * Reads the device serial number and the single-colour page count over SNMP. Each operator builds
 * a GET message from a key and one or more indexes, sends it through the shared context, checks
 * the context error and reads the first value of the reply. The query variant is chosen by
 * logicType. An unknown logicType gives an unexpected-response error, and an operator that is not
 * valid returns null.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the serial number from one of three keys chosen by logicType. A null or empty value is
    /// reported as "UNKNOWN".
    /// </summary>
    public class SerialNumberOp : OperatorImpl
    {
        private string[] keyArray;
        private ContextData[] cxDataArray;
        /// <summary>
        /// Appended as the message index; logicType 1 and 2 use 1, and logicType 3 uses 0.
        /// </summary>
        private int hrDeviceIndex = 1;
        private const int INDEX_KC = 0;
        private const int INDEX_GENERAL = 1;
        private const int INDEX_R = 2;

        public SerialNumberOp()
        {
            propID = 5012;
            keyArray = new String[] { "kcprtSerialNumber", "prtGeneralSerialNumber", "rEngSerialNumber" };
        }
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];
            RequestResult result = null;

            ContextData contextData = null;
            // Reset on every call because the logicType 3 branch sets it to 0, and that value
            // would otherwise carry over to later calls.
            hrDeviceIndex = 1;

            switch (logicType)
            {
                case 1:
                    result = sendMessage(INDEX_KC, (Hashtable)idparam, target);
                    if (result != null)
                    {
                        // Unlike logicType 2 and 3, a failed read here returns a plain result with
                        // a null value instead of the ErrorResult.
                        return new RequestResult(null);
                    }
                    contextData = cxDataArray[INDEX_KC];
                    break;
                case 2:
                    result = sendMessage(INDEX_GENERAL, (Hashtable)idparam, target);
                    if (result != null)
                    {
                        return result;
                    }
                    contextData = cxDataArray[INDEX_GENERAL];
                    break;
                case 3:
                    hrDeviceIndex = 0;
                    result = sendMessage(INDEX_R, (Hashtable)idparam, target);
                    if (result != null)
                    {
                        return result;
                    }
                    contextData = cxDataArray[INDEX_R];
                    break;
                default:
                    result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    return result;
                    
            }

            string serialNumber = contextData.getStringAt(0);
            // For example, an empty reply string gives "UNKNOWN", while a non-empty one is
            // returned as it is.
            serialNumber = string.IsNullOrEmpty(serialNumber) ? "UNKNOWN" : serialNumber;
            return new RequestResult(serialNumber);
        }

        /// <summary>
        /// Uses the current hrDeviceIndex, so that field must be set before this call; the reply
        /// goes into cxDataArray[index].
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            message.addIndex(hrDeviceIndex);
            message.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }
            return null;
        }
    }

    /// <summary>
    /// Single-colour page count. logicType 1 sums a counter across device indexes 1 to 4, and
    /// logicType 2 delegates to another counter operator.
    /// </summary>
    public class SingleColorPageCountOp : OperatorImpl
    {
        private string key;
        private ContextData cxData;
        /// <summary>
        /// Second index appended to every query, after the device index.
        /// </summary>
        private int kmColorModeIndex = 2;

        public SingleColorPageCountOp()
        {
            propID = 5038;
            key = "kmMFPColorModeCounterItem";


        }
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult result = null;
            int pagecount = 0;
            int type = logicType;
            switch (type)
            {
                case 1:
                    // For example, counts of 10, 0, 5 and 0 for devices 1 to 4 give 15. An error
                    // at device 4 ends the loop with the sum of devices 1 to 3; an earlier one is
                    // returned.
                    for (int i = 1; i <= 4; i++)
                    {
                        result = sendMessage(i, (Hashtable)idparam, target);
                        if (result != null)
                        {
                            if (result.isError() && i != 4)
                            {
                                return result;
                            }

                            if (i == 4)
                            {
                                break;
                            }
                            else
                            {
                                return result;
                            }
                        }
                        // Each successful reply adds its first integer to the total.
                        pagecount += cxData.getIntAt(0);
                    }
                    break;
                case 2:
                    // The delegate gets this operator's model, property ID, adaptor and target,
                    // and the three counter codes are passed in place of idparam.
                    RicohCounterOp counterOp = new RicohCounterOp(modelName, propID, adaptor, target);
                    return counterOp.GetProperty(new int[] { 402, 202, 302 });
                default:
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            
            return new RequestResult(pagecount);
        }

        /// <summary>
        /// The GET carries two indexes, the device index followed by kmColorModeIndex; the reply is
        /// stored in cxData.
        /// </summary>
        private ErrorResult sendMessage(int hrDeviceIndex, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.GET);
            message.addIndex(hrDeviceIndex);
            message.addIndex(kmColorModeIndex);
            message.setParameter(idparam);
            cxData = context.sendMessage(adaptor, dt, message);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }
            return null;
        }

    }

    
}
