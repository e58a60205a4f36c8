/*
 * Returns copier, printer and fax counts as one list, in that order, by one of two paths chosen by
 * logicType. Under logicType 1 each count comes from the inherited get on kmMFPCounterItem, with
 * the SNMP index set to the function index, and the toRequestResult override picks the matching
 * entry of the reply. Under logicType 2, sendMessage queries kmMFPColorModeCounterItem with the
 * function index and color mode index 1. Any other logicType gives OP_UNEXPECTED_RESPONSE.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

class FuncBasePrintedPageMonoCountOp : TemplateIntOp
{
    private ContextData cxData;
    private int kmColorModeIndex;
    const int KEY_INDEX = 0;
    const int FAX_INDEX = 4;
    const int COPIER_INDEX = 2;
    const int PRINTER_INDEX = 1;
    string[] keyArray ;

    public FuncBasePrintedPageMonoCountOp() 
        : base(5178, "kmMFPCounterItem", 1)
    {
        keyArray = new string[] { "kmMFPColorModeCounterItem" };
    }

    public override RequestResult GetProperty(object idparam)
    {
        ArrayList vec = new ArrayList();
        int[] func = new int[] { COPIER_INDEX, PRINTER_INDEX, FAX_INDEX };

        if (!IsValid())
        {
            return null;
        }

        RequestResult rr = null;
        switch ( logicType )
        {
        case 1: {
            foreach (int i in func)
            {
                setSnmpIndex(i);
                rr = base.GetProperty(idparam);
                // returns null if the printer is not consuming this operator
                if (rr == null || rr.isError())
                {
                    return rr;
                }
                // The list holds the value built by the toRequestResult override below.
                vec.Add(rr.IntegerValue);
            }
            break;
        }
        case 2: {
            // Color mode index 1 is sent as the second index of each request, so the fax request
            // carries 4 then 1.
            kmColorModeIndex = 1;
            foreach (int i in func)
            {
                rr = sendMessage(i, KEY_INDEX, (Hashtable)idparam, target);
                if (rr != null && rr.isError())
                {
                    return rr;
                }

                vec.Add(cxData.getIntAt(0));
                rr = null;
            }
            break;
        }
        default:
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        return new RequestResult(vec);
    }

    protected override RequestResult toRequestResult(bool isSetOperation)
    {
        ArrayList subIndex = vh.SubList;
        int value = getIntValue(isSetOperation);
        return new RequestResult(convertGetValue(value)) { Index = subIndex };        
    }

    private int getIntValue(bool isSetOperation)
    {
        // A get reads the entry at the SNMP index, and a set reads entry 0. If the reply is too
        // short the count is 0; for example, index 4 with three entries gives 0.
        int index = (isSetOperation) ? 0 : getSnmpIndex();

        if (vh.Count <= index)
        {
            return 0;
        }
        return vh.getIntegerAt(index);
    }

    private ErrorResult sendMessage(int hrDeviceIndex, int keyIndex, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[keyIndex];
        msg.setType(AdaptorMessage.GET);
        msg.addIndex(hrDeviceIndex);
        msg.addIndex(kmColorModeIndex);
        msg.setParameter(idparam);
        cxData = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}
