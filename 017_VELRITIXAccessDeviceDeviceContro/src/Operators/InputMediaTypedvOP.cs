/*
 * Reads and writes per-tray media-type indexes for property 5402 through TemplateIntArrayOp,
 * mapping them to names held in the base values table. Before each read or write, initMediaNames
 * fills that table from MediaNameOp, or from UiSupportedParameterOp when that query fails.
 * convertGetValue and parseSetValue translate by table position, with a one-step shift from
 * position 8 on when notSupport_Rough is set. A plain-list write passes its entries through
 * unchanged apart from nulling those past the tray count. A missing tray-name result during a
 * pair-form write is reported as an unexpected response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators;
public class InputMediaTypedvOP : TemplateIntArrayOp
{
	/// <summary>
	/// Turned on when the value count and the name count differ; nothing here clears it, so the
	/// shift stays for this instance.
	/// </summary>
	private bool notSupport_Rough;
    private static readonly ILogger<InputMediaTypeOp> logger = Logger.Create<InputMediaTypeOp>();

	/// <summary>
	/// Initializes a new instance of the <see cref="InputMediaTypedvOP" /> class.
	/// </summary>
	public InputMediaTypedvOP()
		: base(5402, "kcprtInputMediaTypeIndex", 1)
	{
	}

    private readonly UiSupportedParameterOp parametOp = new UiSupportedParameterOp();
    private readonly MediaNameOp mediaNameOp = new MediaNameOp();
    private readonly InputTrayNameOp inputModelName = new InputTrayNameOp();
    private readonly MediaTypeValueOp inputMediaTypeValue = new MediaTypeValueOp();

	public override int init(string modelName, int propID) 
	{
        parametOp.init(modelName, propID);
        mediaNameOp.init(modelName, 5500);
        inputModelName.init(modelName, 5422);
        inputMediaTypeValue.init(modelName, 5509);
		return base.init(modelName, propID);
	}
	private void initMediaNames(object idparam)
	{
		try
		{
			mediaNameOp.SetAdaptor(adaptor);
			mediaNameOp.SetTarget(target);
            inputMediaTypeValue.SetAdaptor(adaptor);
            inputMediaTypeValue.SetTarget(target);

            // Only the count of this result is used, in the comparison below.
            RequestResult inputMediaTypeValueResult = inputMediaTypeValue.GetProperty(idparam);
			RequestResult infoResult = mediaNameOp.GetProperty(idparam);
			if (infoResult != null && !(infoResult is ErrorResult) && infoResult.VectorValue != null)
			{
				// With logicType 2, keys are 0-based positions and no count comparison is made.
				if (logicType == 2)
				{
					ArrayList mediaTypeNames = infoResult.VectorValue[0] as ArrayList;
					Dictionary<int, string> vTable = new Dictionary<int, string>();
					for (int i = 0; i < mediaTypeNames.Count; i++)
					{
						vTable.Add(i, (string)mediaTypeNames[i]);
					}
					setValuesTable(vTable);
				}	
				else if (infoResult.VectorValue.Count >= 1 && infoResult.VectorValue[0] is ArrayList)
				{
					ArrayList mediaTypeNames = infoResult.VectorValue[0] as ArrayList;
					// A result without a third list column throws here, which leads to the
					// fallback in the catch branch.
					ArrayList indexes = infoResult.VectorValue[2] as ArrayList;
					Dictionary<int, string> vTable = new Dictionary<int, string>();
					// Stops at the shorter column; a repeated index makes Add throw, which also
					// leads to the fallback.
					for (int i = 0; i < indexes.Count && i < mediaTypeNames.Count; i++)
					{
						if ((indexes[i] is int) && (mediaTypeNames[i] is string))
						{
							vTable.Add((int)indexes[i], (string)mediaTypeNames[i]);
						}
					}
					if (inputMediaTypeValueResult.VectorValue.Count != (infoResult.VectorValue[0] as ArrayList).Count)
					{
						notSupport_Rough = true;
					}
					setValuesTable(vTable);
				}
				else
				{
					throw new Exception();
				}
			}
			else
			{
				throw new Exception();
			}
		}
		catch(Exception ){
			logger.LogError("InputMediaTypeOp.initMediaNames(): Exception cought");
			
			// The fixed property ID replaces the one parametOp received in init.
			parametOp.SetPropertyID(0x00201B68);
			RequestResult infoResult = parametOp.GetProperty(idparam);
			if (infoResult != null)
			{
				ArrayList mediaTypeNames = infoResult.getValue() as ArrayList;
				if (mediaTypeNames != null)
				{
					Dictionary<int, string> vTable = new Dictionary<int, string>();
					for (int i = 0; i < mediaTypeNames.Count; i++)
					{
						// Fallback keys start at 1, unlike the 0-based keys of the logicType 2
						// branch.
						vTable[i + 1] = global::A.H.A((string) mediaTypeNames[i]);
					}
					setValuesTable(vTable);
				}
			}
		}
	}

	public override RequestResult GetProperty(object idparam)
	{
		initMediaNames(idparam);
		return base.GetProperty(idparam);
	}

	/// <summary>
	/// Returns the table entry at 1-based position val. E.g. with five entries, val 3 gives the
	/// third, and val 7 gives the last. With notSupport_Rough and val 8 or more, the entry before
	/// is returned, so val 10 gives the 9th. Without a table, val is returned as is.
	/// </summary>
	protected override object convertGetValue(int val)
	{
		if (valuesTable != null)
		{
			int counter = 0;
			KeyValuePair<int, string> prev = new KeyValuePair<int, string>();
			foreach (KeyValuePair<int, string> pair in valuesTable)
			{
				counter++;
				if (counter >= val)
				{
					if (notSupport_Rough && val >= 8)
					{
						return prev.Value;
					}
					return pair.Value;
				}
				prev = pair;
			}
			return prev.Value;
		}
		return val;
	}

	/// <summary>
	/// Gives a name's 1-based table position. With notSupport_Rough, positions from 8 on are raised
	/// by one, so the 9th entry becomes 10, matching convertGetValue.
	/// </summary>
	protected override void parseSetValue(ref object o)
	{
		if (o != null && o is string)
		{
			string val = o as string;
			if (valuesTable != null)
			{
				int counter = 0;
				foreach (KeyValuePair<int, string> pair in valuesTable)
				{
					counter++;
					if (pair.Value == val)
					{
						if (notSupport_Rough && counter >= 8)
						{
							o = counter + 1;
						}
						else
						{
							o = counter;
						}
						return;
					}
				}
			}
		}
	}

    public override RequestResult SetProperty(object idparam, object value)
    {
        RequestResult errResult = null;

        initMediaNames(idparam);
        // The read gives the current per-tray values, whose count bounds the plain-list branch.
        RequestResult result = GetProperty(idparam);

        if (result == null)
        {
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        if (result.isError())
        {
            return result;
        }
		if (value is IList ilist)
		{
			if (ilist[0] is KeyValuePair<string, string>)
			{
				inputModelName.SetAdaptor(adaptor);
				inputModelName.SetTarget(target);
				RequestResult tray = inputModelName.GetProperty(idparam);
				// A null result, an error, or a missing vector all stop the write before anything
				// is sent.
				if (tray == null || tray.isError() || tray.VectorValue == null)
				{
					return (tray != null && tray.isError()) ? tray : new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
				}

				// The error is kept but the normalized value is still written; errResult takes
				// precedence on return.
				if (!IsSupportedMediaTypeForSet(tray.VectorValue, value))
				{
					errResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
				}
				value = GetNormalizedValue(tray.VectorValue, value);
			}
			else
			{
				// E.g. with 4 trays, a 6-entry list has positions 4 and 5 nulled in place, and a
				// non-null one among them gives a not-supported result.
				for (int d = result.VectorValue.Count; d < ilist.Count; ++d)
				{
					if (errResult == null && ilist[d] != null)
					{
						errResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
					}
					ilist[d] = null;
				}
			}
		}
        RequestResult res = base.SetProperty(idparam, value);
        return errResult ?? res;
    }

    /// <summary>
    /// Every pair with a non-empty media name must match a tray name exactly; pairs with empty
    /// names never cause a failure.
    /// </summary>
    private bool IsSupportedMediaTypeForSet(ArrayList modelNames, object value) 
    {
        if (modelNames == null)
        {
            return false;
        }
        if (value == null)
        {
            return false;
        }
        var mtList = value as IList;
        foreach (KeyValuePair<string, string> mt in mtList)
        {
            bool found = false;

            if (!string.IsNullOrEmpty(mt.Value))
            {
                foreach (object obj in modelNames)
                {
                    if (obj as string == mt.Key)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Maps pairs onto tray order, leaving null for trays without a non-empty match.
    /// </summary>
    private string[] GetNormalizedValue(ArrayList modelNames, object value)
    {
        string[] results = new string[modelNames.Count];
        var mtList = value as IList;
        for (int i = 0; i < modelNames.Count; i++)
        {
            string trayName = modelNames[i] as string;

            results[i] = null;

            foreach (KeyValuePair<string, string> mt in mtList)
            {   
                if (mt.Key == trayName && (!string.IsNullOrEmpty(mt.Value)))
                {
                    results[i] = mt.Value;
                }
            }
        }
        return results;
    }
}
