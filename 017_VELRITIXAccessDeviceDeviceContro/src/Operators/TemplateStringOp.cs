using VELRITIX.AccessDevice.DeviceController.Core.Properties;
using System.Collections;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// This template class will get and set a string value
    /// according to PropId.
    /// </summary>
    public class TemplateStringOp : TemplateOp
    {
        // optional length limits, checked before a value is set:
        // maxLen is the longest allowed length, certainLen the only allowed length.
        private System.Object maxLen;
        private System.Object certainLen;

        public TemplateStringOp(int propId, System.String key, int deviceIndex)
            : base(propId, key, deviceIndex)
        {
        }

        /// <summary>
        /// A set reads the string from position 0 of the response and a get reads it from the SNMP
        /// index. A null string becomes OP_UNEXPECTED_RESPONSE, so a result never carries a null
        /// value.
        /// </summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            RequestResult result;
            // get SNMP response
            ArrayList response = this.vh.SubList;
            System.String modelName;
            // Use snmp request index value to get the string value
            modelName = this.getStringValue(isSetOperation);
            if (modelName != null)
            {
                result = new RequestResult(modelName);
                // The whole response sub-list is attached as the result index.
                result.Index = response;
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }
        protected System.String getStringValue(bool isSetOperation)
        {
            // Use snmp request index value to get the string value
            return ((System.String)this.vh.getStringAt(isSetOperation ? 0 : this.getSnmpIndex()));
        }

        public void setMaxLen(int len)
        {
            // The limits are stored as boxed objects so that null can mean no limit.
            this.maxLen = len;
        }

        public void clearMaxLen()
        {
            this.maxLen = null;
        }

        public void setCertLen(int len)
        {
            this.certainLen = len;
        }

        public void clearCertLen()
        {
            this.certainLen = null;
        }

        /// <summary>
        /// Returns null to reject a value that breaks a limit that is set, and a null limit is
        /// skipped. For example, with maxLen 4 the value "abcde" is rejected, and with certainLen 3
        /// only three-character strings pass. The value must be non-null because ToString is called
        /// on it.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            bool maxLenNotValid = maxLen != null;
            bool certLenNotValid = certainLen != null;

            System.String checkValue = value.ToString();

            int init = 1;

            if (init == 0 || (maxLenNotValid && (checkValue.Length > (int)maxLen)) || (certLenNotValid && (checkValue.Length != (int)certainLen)))
                return null;

            return checkValue;
            
        }
    }
}
