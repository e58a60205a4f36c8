/*
 * Reads the device's output descriptions, keyed by port number, and turns them into a filtered
 * table of short display names. toRequestResult first fills the allowed-output list from the UI
 * support parameter operator. It then keeps a description only if its normalized form is in that
 * list, or keeps all of them when the list is empty. Kept names are rewritten and trimmed, and
 * returned as the values, with the matching port numbers in the result's Index. The operator does
 * not accept writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class FAXOutputModelDescriptionOp : TemplateStringArrayOp
    {
        private const string stringToDelete = "Simple";

        /// <summary>
        /// Allowed outputs in normalized form: spaces, parentheses, hyphens and brackets removed,
        /// then upper-cased. An empty list turns the filter in toRequestResult off.
        /// </summary>
        private List<string> usableValues = new List<string> ();
        private UiSupportedParameterOp parametOp = new UiSupportedParameterOp ();

        public FAXOutputModelDescriptionOp () : base (5458, "prtOutputModelDescription", 1)
        {
            AllowSet = false;
            UseIndexes = true;
        }

        public override int init (string modelName, int propID)
        {
            // The helper operator gets the same model and property as this one, because
            // InitPropertyParams queries it later.
            parametOp.init (modelName, propID);
            return base.init (modelName, propID);
        }

        protected override RequestResult toRequestResult (bool isSetOperation)
        {
            InitPropertyParams ();
            RequestResult rr;

            ArrayList index = vh.SubList;
            // The descriptions come back in the same order as the port numbers in vh.SubList, so
            // position cc in one matches position cc in the other.
            ArrayList descriptions = base.toRequestResult (false).VectorValue;
            if (descriptions != null)
            {
                Dictionary<int,string> outTable = new Dictionary<int, string> ();
                // cc also advances past null descriptions, which keeps it aligned with the index
                // list.
                int cc = 0;
                foreach (object desc in descriptions)
                {
                    if (desc != null)
                    {
                        string value = desc.ToString ();
                        value = value.Replace ("Hanger Finisher", "Finisher Tray");
                        if (logicType == 2)
                        {
                            value = value.Replace ("Job Separator", "Right");
                        }
                        // The description goes through the same normalization as the allowed list,
                        // for example "Tray-1 (Face Up)" becomes "TRAY1FACEUP".
                        if (usableValues.Count == 0 || usableValues.Contains (value.Replace (" ", "").Replace ("(", "").Replace (")", "").Replace ("-", "").Replace("[", "").Replace ("]", "").ToUpper ()))
                        {
                            // Removes "Simple", cuts at the first "(" or "[" and trims: "Simple
                            // Tray (A)" gives " Tray " and then "Tray". If a port number repeats,
                            // the last name wins.
                            outTable [(int)index[cc]] = value.Replace (stringToDelete, "").Split ('(','[')[0].Trim ();
                        }
                    }
                    cc++;
                }
                // Values and Keys of one dictionary enumerate in matching order, so value i pairs
                // with Index entry i.
                rr = new RequestResult (new ArrayList(outTable.Values));
                rr.Index = new ArrayList (outTable.Keys);
            }
            else
            {
                // A missing description vector is reported as an unexpected response.
                rr = new ErrorResult (Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return rr;
        }

        private void InitPropertyParams ()
        {
            // It's an UI Support attribute oid
            parametOp.SetPropertyID (2104660);
            RequestResult rr = parametOp.GetProperty (null);
            if (rr != null)
            {
                ArrayList outputParams = rr.getValue () as ArrayList;
                if (outputParams != null)
                {
                    foreach (object op in outputParams)
                    {
                        // Brackets are stripped here, as on the comparison side, so entries
                        // holding "[" or "]" still match.
                        usableValues.Add (op.ToString ().Replace (" ", "").Replace ("(", "").Replace (")", "").Replace ("-", "").Replace ("[", "").Replace ("]", "").ToUpper ());
                    }
                }
            }
        }
    }
}
