using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary> ColorMonochromeOp
/// id: 5006
/// output: String
/// prototype: parameter: Hashtable 
/// return RequestResult
/// 
/// Description
/// GetOp of this operator gets the information whether the device is capable for Color print or Monochrome print.
/// 
/// When return value from the device is 1, this returns "Black & White".
/// If it's 2 or more, it returns "Color".
/// 
/// </summary>

public class ColorMonochromeOp : OperatorImpl
{
    private const string COLOR = "Color";

    private const string MONO = "Black & White";

    private const int NUM_MONO = 1;
    
    private ContextData cxData;

    private string key;

    public ColorMonochromeOp()
    {
        propID = 5006;
        key = "prtMarkerProcessColorants";
    }

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    private RequestResult Color
    {
        get
        {
            string temp = null;
            // More than one colorant row is taken as colour without looking at the values.
            if (cxData.Count > 1)
            {
                cxData.getIntegerAt(1);
                temp = COLOR;
            }
            else if (cxData.Count == 1)
            {
                // With a single row, a count above 1 means colour; 1 or less, including 0, means
                // monochrome.
                if (cxData.getIntegerAt(0).CompareTo(NUM_MONO) > 0)
                {
                    temp = COLOR;
                }
                else
                {
                    temp = MONO;
                }
            }

            if (temp != null)
            {
                return new RequestResult(temp);
            }
            // No rows returned gives an unexpected-response error.
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
    }

    public override RequestResult GetProperty(object idparam)
    {
        // returns null if the printer is not consuming this operator
        if (!IsValid())
        {
            return null;
        }
        RequestResult rr = null;


        switch (logicType)
        {
            case 1:
                {
                    AdaptorMessage msg = AdaptorMessage.create(adaptor);
                    msg.Key = key;
                    msg.setType(AdaptorMessage.GET);
                    msg.setParameter((Hashtable)idparam);
                    cxData = context.sendMessage(adaptor, target, msg);
                    ErrorObject err = context.getError();
                    if (err.Error)
                    {
                        return new ErrorResult(err);
                    }
                    rr = Color;
                }
                break;

            // logicType 2 and 3 answer fixed values without querying the device.
            case 2:
                rr = new RequestResult(MONO);
                break;

            case 3:
                rr = new RequestResult(COLOR);
                break;

            default:
                rr = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                break;
        }
        return rr;
    }
}
