/*
 * Reports each input tray's current fill as a percentage from three SNMP columns on the target:
 * capacity unit, current level and maximum capacity. GetProperty sends the three GET requests in
 * key order through sendMessage, which stores each reply in cxDataArray at the key's position and
 * returns the first error the context reports. Only when all three succeed does toRequestResult
 * run: InputCurrentLevel converts each row through returnCurrentLevel, and the list is returned
 * with the unit column's index sub-list. Each GetProperty call rebuilds cxDataArray and
 * containsIndex, so the helpers rely on it having run first.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class InputCurrentLevelOp : OperatorImpl
{
    private const string PARAM_INDEX = "index";

    /// <summary>
    /// The position of each key is the cxDataArray position the other code reads: 0 is the unit, 1
    /// the current level and 2 the maximum.
    /// </summary>
    private string[] keyArray;

    private ContextData[] cxDataArray;

    private const int OTHER_LEVEL = -1;

    private const int UNKNOWN_LEVEL = -2;

    private const int AT_LEAST_ONE_LEVEL = -3;

    private const int EMPTY_LEVEL = 0;

    private const int UNIT_SHEETS = 8;

    private const int INDEX_UNIT = 0;

    private const int INDEX_CURRENT_LEVEL = 1;

    private const int INDEX_MAX = 2;

    private bool containsIndex;

    /// <summary>
    /// Added to every request of a call whose parameters contain "index"; it is fixed at 1.
    /// </summary>
    private int hrDeviceIndex = 1;

    public override string[] GetAdaptorType()
    {
        return ["Snmp"];
    }

    private ArrayList InputCurrentLevel
    {
        get
        {
            int capacityUnit;
            int currentLevel;
            int maxCapacity;
            // The row count comes from the unit column, and row i of the other two columns is read
            // at the same position, so they need at least as many rows.
            int length = cxDataArray[0].Count;
            ArrayList ret = ArrayList.Synchronized(new ArrayList(length));
            for (int i = 0; i < length; i++)
            {
                capacityUnit = cxDataArray[0].getIntegerAt(i);
                currentLevel = cxDataArray[1].getIntegerAt(i);
                maxCapacity = cxDataArray[2].getIntegerAt(i);
                // Example: unit 8, level 150 and maximum 500 give 150 * 100 / 500 = 30.
                currentLevel = returnCurrentLevel(ref capacityUnit, ref currentLevel, ref maxCapacity);
                ret.Add(currentLevel);
            }
            return ret;
        }
    }

    public InputCurrentLevelOp()
    {
        propID = 5403;
        keyArray =
        [
            "prtInputCapacityUnit",
            "prtInputCurrentLevel",
            "prtInputMaxCapacity"
        ];
    }

    public override RequestResult GetProperty(object idparam)
    {
        if (!IsValid())
        {
            return null;
        }
        cxDataArray = new ContextData[keyArray.Length];
        RequestResult ret = null;
        // containsIndex is set on each call from whether that call passes an index.
        containsIndex = idparam != null && ((Hashtable)idparam).ContainsKey("index");
        // Sent in key order. An error returns at once, and no result is built from the columns
        // already read.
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
        ret = sendMessage(2, (Hashtable)idparam, target);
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
        System.Collections.ArrayList curLevel = InputCurrentLevel;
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

    /// <summary>
    /// Only unit 8, the value of UNIT_SHEETS, yields a level; any other unit gives -2. A positive
    /// level with a positive maximum gives a truncated percentage, e.g. level 1 and maximum 3 give
    /// 100 / 3 = 33. Levels -1, -2, -3 and 0 (the values of OTHER_LEVEL, UNKNOWN_LEVEL,
    /// AT_LEAST_ONE_LEVEL and EMPTY_LEVEL) pass through unchanged. The ref parameters are not
    /// written.
    /// </summary>
    private int returnCurrentLevel(ref int capacityUnit, ref int currentLevel, ref int maxCapacity)
    {
        if (8.Equals(capacityUnit))
        {
            if (0.CompareTo(currentLevel) < 0)
            { 
                if (0.CompareTo(maxCapacity) < 0)
                { 
                    return currentLevel * 100 / maxCapacity;
                }
            }
            if ((-1).CompareTo(currentLevel) == 0)
            {
                return currentLevel;
            }
            if ((-2).CompareTo(currentLevel) == 0)
            {
                return currentLevel;
            }
            if ((-3).CompareTo(currentLevel) == 0)
            {
                return currentLevel;
            }
            if (0.CompareTo(currentLevel) == 0)
            {
                return currentLevel;
            }
            // Reached for any other level, and for a positive level whose maximum is 0 or less.
            // For example, level 40 with maximum 0 gives -2 rather than a division by zero.
            return -2;
        }
        return -2;
    }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[index];
        msg.setType(AdaptorMessage.GET);
        if (containsIndex)
        {
            msg.addIndex(hrDeviceIndex);
        }
        msg.setParameter(idparam);
        // The reply is stored before the error check; a null return means success.
        cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
        ErrorObject err = context.getError();
        if (err.Error)
        {
            return new ErrorResult(err);
        }
        return null;
    }
}
