/*
 * Reads and writes each tray's media type as an integer index through TemplateIntArrayOp (property
 * 5402) and translates between those indexes and media-type names. Before every read or write,
 * initMediaNames rebuilds the base values table from a MediaNameOp query. On any failure it falls
 * back to a name list from UiSupportedParameterOp. convertGetValue and parseSetValue map by
 * position in that table and shift by one from position 8 on when notSupport_Rough is set.
 * SetProperty accepts either a plain list in tray order or tray-name/media-name pairs, which it
 * maps onto the tray order read from InputTrayNameOp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

/// <summary>
/// InputMediaTypeOp -->5402
/// </summary>
public class InputMediaTypeOp : TemplateIntArrayOp
{
	
	/// <summary>
	/// Set in initMediaNames when the media-type-value count and the name count differ. Nothing
	/// here sets it back, so the shift it enables stays on for this instance.
	/// </summary>
	private bool notSupport_Rough;

    private static readonly ILogger<InputMediaTypeOp> logger = Logger.Create<InputMediaTypeOp>();

	/// <summary>
	/// Initializes a new instance of the <see cref="InputMediaTypeOp" /> class.
	/// </summary>
	public InputMediaTypeOp() : base(5402, "kcprtInputMediaTypeIndex", 1)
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

			RequestResult inputMediaTypeValueResult = inputMediaTypeValue.GetProperty(idparam);
			RequestResult infoResult = mediaNameOp.GetProperty(idparam);
			
			if (infoResult != null && !(infoResult is ErrorResult) && infoResult.VectorValue != null)
			{
				// With logicType 2, names are keyed by 0-based position and notSupport_Rough is
				// left as it is.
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
					// Reads the third column as device indexes; if it is missing or not a list,
					// the resulting exception leads to the catch branch.
					ArrayList indexes = infoResult.VectorValue[2] as ArrayList;
					Dictionary<int, string> vTable = new Dictionary<int, string>();
					// Pairs each index with the name at the same position and skips pairs of the
					// wrong types. E.g. indexes [1, 2, 3] and names ["Plain", "Recycled"] give {1:
					// Plain, 2: Recycled}. A repeated index makes Add throw, which also leads to
					// the fallback.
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
					logger.LogError("initMediaNames: Invalid infoResult.VectorValue from MediaNameOp");
					throw new Exception("Invalid infoResult.VectorValue");
				}
			}
			else
			{
				logger.LogError("initMediaNames: Invalid infoResult from MediaNameOp");
				throw new Exception("Invalid infoResult");
			}
		}
		catch (Exception ex)
		{
			logger.LogError("initMediaNames: Exception caught: " + ex.Message);
			
			// Fallback: names come from parametOp under a fixed property ID and are keyed from 1.
			// If that yields no list, the values table is left unchanged.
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
	/// Walks valuesTable in enumeration order and returns the entry at 1-based position val; e.g.
	/// {A, B, C} with val 2 gives B. Val 1 or less gives the first entry, and val past the end
	/// gives the last. With notSupport_Rough and val 8 or more, it returns the entry before, so val
	/// 9 gives the 8th entry. An empty table gives null.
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
	/// Reverse lookup: a name becomes its 1-based position, plus one from the 8th entry on when
	/// notSupport_Rough is set, so the 8th entry becomes 9. Non-strings and unmatched names are
	/// left unchanged.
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
        // This read supplies the device's tray count for the plain-list branch.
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
            // ilist[0] requires a non-empty list; a pair as the first element selects the
            // tray-name form.
            if (ilist[0] is KeyValuePair<string,string>)
            {
                inputModelName.SetAdaptor(adaptor);
                inputModelName.SetTarget(target);
                RequestResult tray = inputModelName.GetProperty(idparam);
                if (tray.isError())
                {
                    return tray;
                }

                // An unsupported pair records an error but the write still goes ahead; the error
                // replaces the base result on return.
                if (!IsSupportedMediaTypeForSet(tray.VectorValue, value))
                {
                    errResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                }
                value = GetNormalizedValue(tray.VectorValue, value);
            }
	        else
	        {
		        // Entries past the device's tray count are nulled in place, and any non-null one
		        // among them records a not-supported error.
		        for (int d = result.VectorValue.Count; d < ilist.Count; ++d)
		        {
			        if (errResult == null && ilist[d] != null)
			        {
				        errResult = new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
			        }
			        ilist[d] = null;
		        }

				// Replaces empty strings with null so each name keeps its tray position; nulled
				// entries are kept.
				value = GetNormalizedValue(ilist);
	        }
        }
        RequestResult res = base.SetProperty(idparam, value);
        return errResult ?? res;
	}

    /// <summary>
    /// True when each pair with a non-empty media name names a tray in modelNames; pairs with an
    /// empty or null value are ignored. Every element must be a string pair, or the foreach cast
    /// throws.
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
    /// Builds one slot per tray in tray order. A tray with no matching non-empty pair gets null,
    /// and if several pairs match, the last one wins. E.g. trays ["Cassette 1", "Cassette 2"] with
    /// pair ("Cassette 2", "Plain") give [null, "Plain"].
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

	/// <summary>
	/// Example: ["A", "", "B"] becomes ["A", null, "B"].
	/// </summary>
	private string[] GetNormalizedValue(IList list)
	{
		List<String> trays = new List<string>();
		int counter = 0;
		// Elements must be strings or null, or the foreach cast throws.
		foreach (string s in list)
		{
			if (s != "")
			{
				trays.Add(s);
				counter++;
			}
			else
			{
				trays.Add(null);
			}
		}
		return trays.ToArray();
	}
}
