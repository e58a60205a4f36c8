/*
 * Writes the string array kmFaxRejectTel (property 6209, max length 20). It limits the number of
 * entries to a count read from property 2104342 through a UiSupportedParameterOp that init
 * prepares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxRejectNumberOp : TemplateStringArrayOp
    {
        UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

        public FaxRejectNumberOp()
            : base(6209, "kmFaxRejectTel", 4)
        {
            this.setMaxLen(20);
        }

        protected override object translateSetValue(object value)
        {
            // An empty entry is sent as the string "\0" instead of an empty string. Any other
            // value passes through unchanged.
            if (string.Empty.Equals(value.ToString()))
            {
                return "\0";
            }
            return value;
        }

        public override int init(string modelName, int propID)
        {
            // The helper operator must be initialised with the same model name before SetProperty
            // reads the limit through it.
            parametOp.init(modelName, 2104342);
            return base.init(modelName, propID);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            RequestResult result = null;
            // The limit defaults to 50 and keeps that value when the read fails, returns no
            // entries or throws, because the catch swallows any exception.
            int cont = 50; ;
            try
            {
                parametOp.SetPropertyID(2104342);
                RequestResult cRlt = parametOp.GetProperty(idparam);
                if (cRlt != null && !cRlt.isError() && cRlt.VectorValue.Count > 0)
                {
                    cont = int.Parse((string)cRlt.VectorValue[0]);
                }
            }
            catch
            {
            }
            // value must be a string array.
            List<string> vlist = new List<string>((string[])value);
            // Entries from the limit onward are checked from the end. Empty ones are removed, and
            // non-empty ones stay but set an OP_NOT_SUPPORTED result. For example, with a limit of
            // 10 and 12 entries where index 11 is empty and index 10 is "123", index 11 is
            // dropped, 11 entries are sent, and the error is returned.
            for (int i = vlist.Count - 1; i >= cont; i--)
            {
                if (!string.IsNullOrEmpty(vlist[i]))
                {
                    result = new ErrorResult((long)Operator_Fields.OP_NOT_SUPPORTED);
                }
                else
                {
                    vlist.RemoveAt(i);
                }
            }
            RequestResult rlt = base.SetProperty(idparam, vlist.ToArray());
            // The write always happens; its own result is returned only when no over-limit entry
            // was found.
            return result ?? rlt;
        }
    }
}
