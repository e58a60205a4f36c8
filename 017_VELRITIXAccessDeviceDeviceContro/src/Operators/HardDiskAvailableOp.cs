/*
 * Computes free storage as total size minus used size, taken from two separate reads of storage
 * memory devices. When the operator is valid, both reads run, each on a fresh operator given this
 * one's adaptor and target. A null from either read becomes OP_UNEXPECTED_RESPONSE. An error from
 * either is returned as is, and the total's error takes precedence.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class HardDiskAvailableOp : OperatorImpl
{
    public override string[] GetAdaptorType()
    {
        return ["Snmp"];
    }

    public override RequestResult GetProperty(object idparam)
    {
        if (!this.IsValid())
        {
            return null;
        }

        HardDiskTotalOp totalOp = new HardDiskTotalOp();
        totalOp.SetAdaptor(this.adaptor);
        totalOp.SetTarget(this.target);
        RequestResult totalResult = totalOp.GetProperty(idparam);

        HardDiskUsedOp usedOp = new HardDiskUsedOp();
        usedOp.SetAdaptor(this.adaptor);
        usedOp.SetTarget(this.target);
        RequestResult usedResult = usedOp.GetProperty(idparam);

        if (totalResult == null || usedResult == null || totalResult is ErrorResult || usedResult is ErrorResult)
        {
            if (totalResult is ErrorResult) { return (ErrorResult)totalResult; }
            if (usedResult is ErrorResult) { return (ErrorResult)usedResult; }
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        // Example: a total of 500000 and a used size of 120000 give 500000 - 120000 = 380000, in
        // whatever unit the size reads report.
        return new RequestResult(totalResult.IntegerValue - usedResult.IntegerValue);
    }
}
