/*
 * Collects three counters from kmMFPColorModeCounterItem, for copier, printer and fax, into one
 * list returned by GetProperty. logicType picks the second index sent with every request.
 * sendMessage stores each reply in contextData, and the first value of each reply is appended to
 * the list. Setting is disabled in the constructor.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

class FuncBasePrintedFullPageCount : TemplateIntOp
{
    private ContextData contextData;
    private int counterLevel;
    const int FAX_INDEX = 3;
    const int COPIER_INDEX = 2;
    const int PRINTER_INDEX = 1;
    const string key = "kmMFPColorModeCounterItem";

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    public FuncBasePrintedFullPageCount()
        : base(5179, key, 0)
    {
        AllowSet = false;
    }

    public override RequestResult GetProperty(object idparam)
    {
        ArrayList vec = new ArrayList();
        // The result keeps this order: copier (index 2), printer (1), fax (3).
        int[] func = new int[] { COPIER_INDEX, PRINTER_INDEX, FAX_INDEX };

        if (!IsValid())
        {
            return null;
        }

        RequestResult rr = null;
        // logicType 1 queries counter level 3 and logicType 2 queries level 2, so under logicType
        // 1 the copier request carries indexes 2 then 3. Other values return
        // OP_UNEXPECTED_RESPONSE before any request is sent.
        switch ( logicType )
        {
        case 1:
            counterLevel = 3;
            break;

        case 2:
            counterLevel = 2;
            break;
                
        default:
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        foreach (int i in func)
        {
            rr = sendMessage(i, (Hashtable)idparam, target);
            // The first failing request ends the call with its error, and no partial list is
            // returned.
            if (rr != null && rr.isError())
            {
                return rr;
            }

            vec.Add(contextData.getIntAt(0));
            rr = null;
        }
        return new RequestResult(vec);

    }

    private ErrorResult sendMessage(int hrDeviceIndex, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = key;
        msg.setType(AdaptorMessage.GET);
        msg.addIndex(hrDeviceIndex);
        msg.addIndex(counterLevel);
        msg.setParameter(idparam);
        contextData = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}
