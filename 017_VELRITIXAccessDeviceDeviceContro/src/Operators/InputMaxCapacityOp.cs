/*
 * Reports each input tray's maximum capacity from two SNMP columns, capacity unit and maximum
 * capacity. GetProperty sends the unit request and then the maximum request through sendMessage,
 * returning the first error. toRequestResult then builds one value per row of the unit column and
 * returns it with that column's index sub-list. A row keeps its raw maximum only when its unit is
 * 8; otherwise it becomes -1.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class InputMaxCapacityOp : OperatorImpl
{
    private const string PARAM_INDEX = "index";

    /// <summary>
    /// Order matters: position 0 is read as the unit and position 1 as the maximum.
    /// </summary>
    private string[] keyArray;

    private ContextData[] cxDataArray;   

    private const int UNIT_SHEETS = 8;
    private const int UNKNOWN = -1;
    private const int INDEX_UNIT = 0;
    private const int INDEX_MAX = 1;

    private bool containsIndex;

    private int hrDeviceIndex = 1;

    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    private ArrayList InputMaxCapacity
    {
        get
        {
            int capacityUnit;
            int maxCapacity;
            // The row count comes from the unit column, and the maximum column is read at the same
            // positions.
            int length = cxDataArray[0].Count;
            ArrayList ret = ArrayList.Synchronized(new ArrayList(length));
            for (int i = 0; i < length; i++)
            {
                capacityUnit = cxDataArray[0].getIntegerAt(i);
                maxCapacity = cxDataArray[1].getIntegerAt(i);
                // Example: unit 8 with maximum 500 gives 500, while unit 4 with maximum 500 gives
                // -1.
                maxCapacity = returnMaxCapacity(ref capacityUnit, ref maxCapacity);
                ret.Add(maxCapacity);
            }
            return ret;
        }
    }

    public InputMaxCapacityOp()
    {
        propID = 5404;
        keyArray = new string[] {
                        "prtInputCapacityUnit",
                        "prtInputMaxCapacity"};
    }

    public override RequestResult GetProperty(object idparam)
    {
        if (!IsValid())
        {
            return null;
        }
        cxDataArray = new ContextData[keyArray.Length];
        RequestResult ret = null;
        // Reset on each call so that an index flag from an earlier call is not reused.
        containsIndex = false;
        if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
	    {
		    containsIndex = true;
	    }
            
        ret = sendMessage(0, (Hashtable)idparam, target);
        if (ret != null)
        {
            return ret;
        }
        ret = sendMessage(1, (Hashtable)idparam, target);
        if (ret != null)
        {
            return ret;
        }
        return toRequestResult();
    }

    private RequestResult toRequestResult()
    {
        RequestResult ret;
        System.Collections.ArrayList indexList = cxDataArray[0].SubList;
        System.Collections.ArrayList curLevel = InputMaxCapacity;
        if (curLevel != null)
        {
            ret = new RequestResult(curLevel); 
            ret.Index = indexList;
        }
        else
        {
            ret = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        return ret;
    }

    private int returnMaxCapacity(ref int capacityUnit, ref int maxCapacity)
    {
        // 8 is the value of UNIT_SHEETS; every other unit maps to UNKNOWN.
        if (8.Equals(capacityUnit))
        {
            return maxCapacity;
        }
        return UNKNOWN;
    }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[index];
        msg.setType(AdaptorMessage_Fields.MSG_TYPE_GET);
       if (containsIndex)
	    {
            msg.addIndex(hrDeviceIndex);
	    }
        msg.setParameter(idparam);
        // Stored before the error check; a null return means success.
        cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}
