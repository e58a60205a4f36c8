/*
 * Exposes the tray where received faxes are printed as an integer whose labels come from the
 * device's output descriptions. Each get and set first rebuilds the port-to-name table through
 * initOutputNames, so the base operator can translate between port numbers and names. With
 * logicType 2 or 3, the operator switches to the per-port key. Names are then filtered through the
 * UI support parameter list, a write can hold one value per port, and reads return a list placed
 * by port index. Other logic types keep a single value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
	public class FaxOutputTrayOp : TemplateIntOp
	{
        private static readonly ILogger<FaxOutputTrayOp> logger = Logger.Create<FaxOutputTrayOp>();

        private const string outputModelKey = "prtOutputModelDescription";
        private const string ouputPorts = "kmFaxPortIncomPrintOutbin";
        private const string stringToDelete = "Simple";

        /// <summary>
        /// Allowed outputs in normalized form, filled by InitPropertyParams; an empty list means no
        /// filtering. Only logicType 2 and 3 fill and use it.
        /// </summary>
        private List<string> _usableValues = new List<string>();

        private UiSupportedParameterOp _parametOp = new UiSupportedParameterOp();

		public FaxOutputTrayOp (): base (6172, "kmFaxIncomPrintOutbin", 4){
		}
		public override int init (string modelName, int propID)
		{
            // logicType is tested after base.init, which is where the branch below gets its value.
            int r = base.init(modelName, propID);
            if (logicType == 2 || logicType == 3)
            {
                _parametOp.init(modelName, propID);

                // With logicType 2 or 3, the key becomes the per-port outbin key instead of the
                // one given to the constructor.
                SetKey(ouputPorts);
            }
			return r;
		}
		
		private RequestResult initOutputNames(object idparam) {
			ContextData data = null;
			// The output descriptions are read through the output model key, so the names match
			// what the device reports for its outputs.
			RequestResult rr = sendMessage (ref data, outputModelKey, 2, null, (Hashtable)idparam, target, null);
			if (rr == null || !rr.isError ()) {
				// Names and port numbers are parallel lists; name i belongs to port ports[i].
				ArrayList names = data.StringList;
				ArrayList ports = data.SubList;
                Dictionary<int, string> outTable = new Dictionary<int, string>();
                if (logicType == 2)
                {
                    InitPropertyParams(idparam);

                    for (int i = 0; i < names.Count; i++)
                    {
                        string value = names[i].ToString();
                        // logicType 2 renames the hanger finisher, then keeps only allowed
                        // outputs, normalized as in _usableValues.
                        value = value.Replace("Hanger Finisher", "Finisher Tray");
                        if (_usableValues.Count == 0 || _usableValues.Contains(value.Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace("[", "").Replace("]", "").ToUpper()))
                        {
                            outTable[(int)ports[i]] = value.Replace(stringToDelete, "").Split('(','[')[0].Trim();
                        }
                    }
                }
                else if (logicType == 3)
                {
                    InitPropertyParams(idparam);

                    for (int i = 0; i < names.Count; i++)
                    {
                        string value = names[i].ToString();
                        // logicType 3 renames "Job Separator" to "Right" instead, with the same
                        // filter.
                        value = value.Replace("Job Separator", "Right");
                        if (_usableValues.Count == 0 || _usableValues.Contains(value.Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace("[", "").Replace("]", "").ToUpper()))
                        {
                            outTable[(int)ports[i]] = value.Replace(stringToDelete, "").Split('(', '[')[0].Trim();
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        string value = names[i].ToString();
                        value = value.Replace("Hanger Finisher", "Finisher Tray");
                        // Other logic types keep every output without filtering; "Simple Tray (A)"
                        // becomes "Tray".
                        outTable[(int)ports[i]] = value.Replace(stringToDelete, "").Split('(','[')[0].Trim();
                    }
                }
                // The table is rebuilt on each call, so later base reads and writes translate with
                // the current names.
                setValuesTable (outTable);
			}
			return rr;
		}

		public override RequestResult GetProperty (object idparam)
		{
			RequestResult rr = initOutputNames(idparam);
			if (rr != null && rr.isError ()) {
				return rr;
			}
			return base.GetProperty (idparam);
		}

        private void InitPropertyParams(object idparam)
        {
            // It's an UI Support attribute oid
            _parametOp.SetPropertyID(2104660);
            RequestResult rr = _parametOp.GetProperty(idparam);
            if (rr != null)
            {
                ArrayList outputParams = rr.getValue() as ArrayList;
                if (outputParams != null)
                {
                    foreach (object op in outputParams)
                    {
                        // Same normalization as on the comparison side, for example "Tray-1 (Face
                        // Up)" becomes "TRAY1FACEUP".
                        _usableValues.Add(op.ToString().Replace(" ", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace("[", "").Replace("]", "").ToUpper());
                    }
                }
            }
        }

		public override RequestResult SetProperty (object idparam, object value)
		{
			RequestResult rr = initOutputNames(idparam);
			if (rr != null && rr.isError ()) {
				return rr;
			}
            const string indexKey = "index";

            if (logicType == 2 || logicType == 3)
            {
                if (value is string)
                {
                    // A single name is wrapped so it is handled like a one-element list for port
                    // 1.
                    value = new List<string>() { (string)value };
                }

                int index = 0;
                Hashtable parameters = (Hashtable)idparam;
                foreach (object element in (IEnumerable)value)
                {
                    // index is the one-based position in the list and counts null elements too. A
                    // null skips its port but keeps later elements on their own ports: [null,
                    // "Tray"] writes port 2 only.
                    index++;

                    if (element != null)
                    {
                        // Index Two is reserved for 2nd Fax Modem if ever exists
                        if (index == 2)
                        {
                            // Writing to port 2 first checks, through a helper operator on this
                            // adaptor and target, that a second port reports a non-empty value. If
                            // it does not, the write is refused as not supported.
                            FaxPort2FirmwareOp op = new FaxPort2FirmwareOp();
                            op.init(modelName, 5312);
                            op.SetAdaptor(adaptor);
                            op.SetTarget(target);

                            RequestResult result = op.GetProperty(null);

                            if (result == null || result.isError() || string.IsNullOrEmpty(result.getValue().ToString()))
                            {
                                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                            }
                        }

                        // The port position travels to the base write inside the same parameter
                        // table the caller passed in.
                        parameters[indexKey] = index;

                        // Each element is written on its own, and the first error stops the loop.
                        // Earlier ports stay written.
                        rr = base.SetProperty(parameters, element);

                        if (rr != null && rr.isError())
                        {
                            logger.LogError("SetProperty: error result: " + rr.ErrorString);

                            return rr;
                        }
                    }
                }

                // This is the last write's result, or the initOutputNames result if every element
                // was null.
                return rr;
            }

            if (value is IList)
            {
                if (((IList)value).Count > 0)
                {
                    // Without per-port writing, a list may set only the first port: a non-null
                    // second element is not supported and an empty list is invalid.
                    if (((IList)value).Count > 1 && ((IList)value)[1] != null)
                    {
                        return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
                    }
                    value = ((IList)value)[0];
                }
                else
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
            }
            rr = base.SetProperty(idparam, value);
			return rr;
		}

        protected override RequestResult toRequestResult(bool isSetOperation)
		{
            if (logicType == 2 || logicType == 3)
            {
                RequestResult rr;

                ArrayList index = vh.SubList;
                // Each integer is translated to its name through the table built by
                // initOutputNames, using convertGetValue.
                object descriptions = vh.IntegerList;

                if (descriptions != null)
                {
                    ArrayList subset = new ArrayList();

                    int cc = 0;
                    foreach (object desc in (IEnumerable)descriptions)
                    {
                        object value = desc;
                        if (value is int)
                        {
                            value = convertGetValue((int)value);
                        }

                        // Values are placed by port number, not by arrival order, and gaps are
                        // filled with null. Indexes [1, 3] give [name1, null, name3].
                        int loc = ((int)index[cc]) - 1;

                        while (subset.Count <= loc) {
                            subset.Add(null);
                        } 

                        subset[loc] = value;

                        cc++;
                    }

                    rr = new RequestResult(subset);

                    rr.Index = index;
                }
                else
                {
                    rr = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
                return rr;
            }
			// Other logic types read a single value through the base operator.
			return base.toRequestResult(isSetOperation);
		}
	}
}
