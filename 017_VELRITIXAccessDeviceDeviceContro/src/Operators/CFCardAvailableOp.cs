/*
 * Reports free CF card space over SNMP by running the total-size and used-size operators against
 * the same adaptor and target and subtracting one result from the other.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// EFC card 가용 용량
    /// </summary>	
    class CFCardAvailableOp : OperatorImpl
	{
        public override String[] GetAdaptorType()
        {
            return new String[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            CFCardTotalOp totalOp = new CFCardTotalOp();
            totalOp.SetAdaptor(adaptor);
            totalOp.SetTarget(target);
            RequestResult total = totalOp.GetProperty(idparam);

            CFCardUsedOp usedOp = new CFCardUsedOp();
            usedOp.SetAdaptor(adaptor);
            usedOp.SetTarget(target);
            RequestResult used = usedOp.GetProperty(idparam);
            
            // Both sub-requests are sent before either result is checked; an error from the total
            // wins over one from the used size, and a plain null becomes an unexpected-response
            // error.
            if (total == null || used == null || total is ErrorResult || used is ErrorResult)
            {
                if (total is ErrorResult)
                    return (ErrorResult)total;
                if (used is ErrorResult)
                    return (ErrorResult)used;

                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // Example: total 1000 and used 250 give 750.
            return new RequestResult(total.IntegerValue - used.IntegerValue);
        }
	}
}
