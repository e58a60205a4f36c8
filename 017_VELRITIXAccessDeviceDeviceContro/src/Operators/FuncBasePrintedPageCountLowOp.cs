/*
 * Reads kmColorCoverageLowCoverageCounter for copier and printer and returns both values as one
 * list, copier first. Every request carries marker index 1 followed by the function index.
 * sendMessage stores the reply in cxData, and the first value of each reply is appended. Setting
 * is disabled in the constructor.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

class FuncBasePrintedPageCountLowOp : TemplateIntOp
{
    private const int COPIER_COUNTER = 2;
    private const int PRINTER_COUNTER = 1;
    private ContextData cxData;
    private const string key = "kmColorCoverageLowCoverageCounter";
    private const int kcprtMarkerIndex = 1;

    public FuncBasePrintedPageCountLowOp()
        : base(5146, key, 0)
    {
        AllowSet = false;
    }

    public override RequestResult GetProperty(object idparam)
    {
        ArrayList vec = new ArrayList();
        int[] func = new int[] { COPIER_COUNTER, PRINTER_COUNTER };

        // returns null if the printer is not consuming this operator
        if (!IsValid())
        {
            return null;
        }

        RequestResult rr = null;
        foreach (int i in func)
        {
            rr = sendMessage(i, (Hashtable)idparam, target);
            // An error from either request is returned at once, and the values gathered so far are
            // dropped.
            if (rr != null && rr.isError())
            {
                return rr;
            }

            vec.Add(cxData.getIntAt(0));
        }
        return new RequestResult(vec);

    }

    private ErrorResult sendMessage(int hrDeviceIndex, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = key;
        msg.setType(AdaptorMessage.GET);
        // Order matters: the marker index comes first, then 2 for copier or 1 for printer.
        msg.addIndex(kcprtMarkerIndex);
        msg.addIndex(hrDeviceIndex);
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
