/*
 * Reports used memory size as property 5108, choosing between two read strategies by the inherited
 * logicType. Logic type 1 reads kcprtUsedMemorySize directly. Logic type 2 reads
 * hrStorageAllocationUnits and hrStorageUsed, multiplies them and divides by 1024. GetProperty
 * fills cxDataArray with one reply per key sent, and the MemorySize getter then combines them, so
 * the getter depends on GetProperty having just run with the same logicType. A transport error
 * stops the sequence and is returned; a missing value or an unknown logic type yields
 * OP_UNEXPECTED_RESPONSE.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class MemoryUsedOp : OperatorImpl
    {
        private const int INDEX_USEDSIZE = 0;
        private const int INDEX_UNIT = 1;
        private const int INDEX_STORAGEUSEDSIZE = 2;
        private string[] keyArray;
        /// <summary>
        /// Holds one reply per key at the key's position. It is rebuilt on every GetProperty, and
        /// slots for keys that were not sent stay null.
        /// </summary>
        private ContextData[] cxDataArray;
        /// <summary>
        /// Index sub-list copied onto the result. It comes from the used-size reply for type 1 and
        /// from the units reply for type 2.
        /// </summary>
        private ArrayList indexList;

        public MemoryUsedOp()
        {
            this.propID = 5108;
            keyArray = new string[] {
                                                       "kcprtUsedMemorySize",
                                                       "hrStorageAllocationUnits",
                                                       "hrStorageUsed"
                                                   };
        }
        
        /// <summary>
        /// Computes the size from replies already stored in cxDataArray and sets indexList as a
        /// side effect; any logicType other than 1 or 2 gives null.
        /// </summary>
        private int? MemorySize
        {
            get
            {
                int? returnValue = null;
                int? units = null;
                switch (this.logicType)
                {
                    case 1:
                        returnValue = cxDataArray[0].getIntegerAt(0);
                        indexList = cxDataArray[0].SubList;
                        break;
                    case 2:
                        units = cxDataArray[1].getIntegerAt(0);
                        returnValue = cxDataArray[2].getIntegerAt(0);
                        // If either value is missing, the size becomes null, which toRequestResult
                        // turns into an error.
                        if (units.Equals(null) || returnValue.Equals(null))
                        {
                            returnValue = null;
                        }
                        else
                        {
                            // Example: 4096-byte units times 2000 used is 8192000, divided by 1024
                            // gives 8000. The multiplication is done in long so large disks do not overflow.
                            returnValue = (int)(((long)returnValue.Value * units.Value) / 1024);
                            // For type 2 the index list is taken from the units reply, not from
                            // the used-count reply.
                            indexList = cxDataArray[1].SubList;
                        }
                        break;
                }
                return returnValue;
            }
        }
        
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // A fresh array on each call keeps replies from an earlier call out of this one.
            cxDataArray = new ContextData[keyArray.Length];
            RequestResult err = null;

            switch (this.logicType)
            {
                case 1:
                    // idparam must be a Hashtable because of this cast.
                    err = this.sendMessage(0, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }
                    break;
                case 2:
                    // Units are requested before the used count; if the units read fails, the used
                    // count is never requested.
                    err = this.sendMessage(1, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }

                    err = this.sendMessage(2, (Hashtable)idparam, this.target);
                    if (err != null)
                    {
                        return err;
                    }
                    break;
                // Any other logic type is rejected before a message is sent.
                default:
                    err = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    return err;
            }
            return toRequestResult();
        }

        private RequestResult toRequestResult()
        {
            RequestResult result;
            // A null size, from a missing value or an unhandled logic type, becomes
            // OP_UNEXPECTED_RESPONSE.
            int? size = this.MemorySize;
            if (size != null)
            {
                result = new RequestResult(size);
                result.Index = indexList;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }

        /// <summary>
        /// Sends a GET for keyArray[index] and stores the reply in the same slot of cxDataArray. It
        /// returns an error result when the context reports an error after the send, and null
        /// otherwise.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(this.adaptor);

            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            message.setParameter(idparam);
            
            this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, message);
            ErrorObject err = this.context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }
            return null;
        }

    }
}
