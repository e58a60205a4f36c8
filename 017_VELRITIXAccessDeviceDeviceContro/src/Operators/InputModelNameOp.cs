/*
 * Reports the input tray names for property 5400. It reads the SNMP model column and falls back to
 * the name column when the model column contains an empty string. Before each read, initMediaNames
 * asks InputTrayNameOp whether its list contains "Cassette 5" and records that in a field. Outside
 * feature set G, toRequestResult renames "Multi Purpose Tray" to "MP Tray" and may insert
 * "Cassette 5". cleanUp clears the per-call lists and replies whether a send fails or the result
 * is built.
 */
using System;
using System.Collections;
using System.Diagnostics;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class InputModelNameOp : OperatorImpl
{
    private const string PARAM_INDEX = "index";

    private string[] keyArray;

    private ContextData[] cxDataArray;

    private bool containsIndex;

    /// <summary>
    /// Hold the most recently read column and its indexes between the read loop and
    /// toRequestResult.
    /// </summary>
    private ArrayList inputList;
    private ArrayList indexList;
    
    private int hrDeviceIndex = 1;
    private readonly InputTrayNameOp inputModelName = new InputTrayNameOp();
    /// <summary>
    /// The provider is resolved on first use, when FeatureGateway is read.
    /// </summary>
    private readonly Lazy<IFeatureStateProvider> lazyFeatureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
    /// <summary>
    /// Set true by initMediaNames; nothing here sets it back to false.
    /// </summary>
    private bool hasCassette5 = false;

    /// <summary>
    /// When true, toRequestResult returns the names without renaming or insertion.
    /// </summary>
    private bool FeatureGateway => lazyFeatureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.G;
    public InputModelNameOp()
    {
        propID = 5400;
        keyArray = new string[]   { "prtInputModel", "prtInputName"};
    }

    public override int init(string modelName, int propID) 
    {
        inputModelName.init(modelName, 5422);
        return base.init(modelName, propID);
    }
    public override string[] GetAdaptorType()
    {
        return new string[] { "Snmp" };
    }

    public override RequestResult GetProperty(object idparam)
    {
        initMediaNames(idparam);
        if (!IsValid())
        {
            return null;
        }
        cxDataArray = new ContextData[keyArray.Length];
        RequestResult ret = null;
        containsIndex = idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX);
        // Tries keys in order and stops at the first column with no empty string. If both columns
        // contain one, the name column's values are returned; e.g. a model column ["A", ""] leads
        // to reading the name column.
        for (int i = 0; i < keyArray.Length; i++)
        {
            ret = sendMessage(i, (Hashtable)idparam, target);
            if (ret != null)
            {
                cleanUp();
                return ret;
            }
		    inputList = getInputList(i);
		    indexList = cxDataArray[i].SubList;
		    if (!inputList.Contains(""))
		    {
			    break;
		    }
        }
        return toRequestResult();
    }

    private RequestResult toRequestResult()
    {
        RequestResult ret;
        // This local shadows the field: the field reflects InputTrayNameOp's list, while this
        // local reflects the names read here.
        bool hasCassette5 = false;
        // The stack trace text is used only by isMultisetFromDevice.
        StackTrace st = new StackTrace();
        string st_string = st.ToString();
        if (inputList != null)
        {
                 
            if (!FeatureGateway)
            {
                for (int i = 0; i < inputList.Count; i++)
                {
                    string s = inputList[i] as string;
                    // s keeps the value from before the rename, so the case-sensitive "IS" check
                    // below sees the original name.
                    if (s != null && s.Equals("Multi Purpose Tray", StringComparison.OrdinalIgnoreCase))
                    {
                        inputList[i] = "MP Tray";
                    }
                    if (s is not null && s.Contains("IS"))
                    {
                        hasCassette5 = true;
                    }
                }
                // Insertion needs all of the following: InputTrayNameOp did not already report
                // "Cassette 5", some name here contains "IS", and the call stack text contains
                // "MultiSetFlowController".
                if (!this.hasCassette5 & hasCassette5 && isMultisetFromDevice(st_string) && inputList.Count >= 7)
                {
                    // Inserts "Cassette 5" at position 5, shifting later entries up; this needs
                    // at least 7 entries to start with.
                    inputList.Insert(5, "Cassette 5");
                }
            }
            
            ret = new RequestResult(inputList);
            ret.Index = indexList;
        }
        else
        {
            ret = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        cleanUp();
        return ret;
    }
    
     private void initMediaNames(object idparam)
    {
         inputModelName.SetAdaptor(adaptor);
         inputModelName.SetTarget(target);
         var tray = inputModelName.GetProperty(idparam);
         if (tray?.VectorValue != null && tray.VectorValue.Contains("Cassette 5"))
         {
             hasCassette5 = true;
         }
            
    }
     /// <summary>
     /// A plain substring test on the stack trace text.
     /// </summary>
     public bool isMultisetFromDevice(string stacktrace)
     {
         bool ret = false;
         if (stacktrace.Contains("MultiSetFlowController") 
             )
         {
             ret = true;
         }

         return ret;
     }

    private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
    {
        AdaptorMessage msg = AdaptorMessage.create(adaptor);
        msg.Key = keyArray[index];
        msg.setType(AdaptorMessage_Fields.MSG_TYPE_GET);
	    if (containsIndex)
	    {
		    msg.addIndex(this.hrDeviceIndex);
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
    
    
    /// <summary>
    /// Copies the column's values as strings, one per row, in reply order.
    /// </summary>
    private ArrayList getInputList(int idx)
    {
	    ContextData d = cxDataArray[idx];
	    int length = d.Count;
	    ArrayList ret = new ArrayList(length);
	    string useName = string.Empty;
	    for (int i = 0; i < length; i++)
	    {
		    useName = d.getStringAt(i);
		    ret.Add(useName);
	    }
	    return ret;
    }

    /// <summary>
    /// Clears per-call state so the next GetProperty starts from nothing.
    /// </summary>
    private void cleanUp()
    {
	    inputList = null;
	    indexList = null;
	    cxDataArray = null;
    }
}
