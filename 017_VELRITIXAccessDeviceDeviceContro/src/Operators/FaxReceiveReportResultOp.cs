/*
 * Handles kmFaxRxResultReportEnable (property 6214) as an auto-loaded integer setting. It maps
 * text to the codes 1, 2 and 3 through the label prefixes "Off", "On" and "Error". Writes are
 * allowed only when related property 5020 has a non-empty string value. That value is supplied
 * through RelatedProps, after RelatedPropIDs has named which property is needed.
 */
using System;
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxReceiveReportResultOp : TemplateIntAutoLoadOp, IRelatedPropOp
    {
        /// <summary>
        /// Canonical labels, matched by prefix in both directions, so that longer texts from the
        /// base value table reduce to codes 1 to 3.
        /// </summary>
        private Dictionary<int, string> values;
        private Dictionary<int, RequestResult> _relatedProperties;
        public FaxReceiveReportResultOp(): base(6214, "kmFaxRxResultReportEnable", 4, 2104228)
        {
            values = new Dictionary<int, string>();
            values[1] = "Off";
            values[2] = "On";
            values[3] = "Error";
        }
        /// <summary>
        /// The first label that a string value starts with replaces the value with that label's
        /// code. For example, "On" becomes 2. Non-string values and unmatched text are left as they
        /// are.
        /// </summary>
        protected override void parseSetValue(ref object o)
        {
            string text = o as string;
            foreach (KeyValuePair<int, string> pair in values)
            {
                if (text != null && text.StartsWith(pair.Value))
                {
                    o = pair.Key;
                    break;
                }
            }
        }
        /// <summary>
        /// Looks up the text for val in valuesTable, finds the first canonical label it starts
        /// with, and returns valuesTable's entry for that label's code instead. When no label
        /// matches, the raw integer is returned.
        /// </summary>
        protected override object convertGetValue(int val)
        {
            object result = null;
            string value = valuesTable[val];
            foreach (KeyValuePair<int, string> pair in values)
            {
                if (value.StartsWith(pair.Value))
                {
                    result = valuesTable[pair.Key];
                    break;
                }
            }
            if (result != null)
            {
                return result;
            }
            return val;
        }

        /// <summary>
        /// RelatedProps must already hold an entry for 5020, because it is read without checks. An
        /// empty or null string there rejects the write with OP_INVALID_PARAMETER.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!string.IsNullOrEmpty(_relatedProperties[5020].StringValue))
            {
                return base.SetProperty(idparam, value);
            }
            return new ErrorResult((long)Operator_Fields.OP_INVALID_PARAMETER);
        }

        public Dictionary<int, RequestResult> RelatedProps
        {
            set
            {
                _relatedProperties = value;
            }
        }

        /// <summary>
        /// A new list naming only property 5020 is returned on each read.
        /// </summary>
        public List<int> RelatedPropIDs
        {
            get
            {
                return new List<int> { 5020 };
            }
        }
    }
}
