/*
 * Handles the string setting kmFaxForwardCodedBoxId (property 6193) and normalizes it on write to
 * a four-digit code.
 */
using System;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardFaxBoxIdOp : TemplateStringOp
    {
        public FaxForwardFaxBoxIdOp() : base(6193, "kmFaxForwardCodedBoxId", 4) { }
        /// <summary>
        /// An empty string passes through unchanged. Any other value gets leading zeros up to four
        /// characters and must then be exactly four digits. For example, "5" becomes "0005", and
        /// "12345" or "12a" return null.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            bool validFlag = true;
            String valStr = value.ToString();
            if (valStr.Length > 0)
            {
                while (valStr.Length < 4)
                {
                    valStr = "0" + valStr;
                }
                validFlag = validFlag && (valStr.Length == 4);
                for (int i = 0; validFlag && i < valStr.Length; i++)
                {
                    validFlag = validFlag && Char.IsDigit(valStr[i]);
                }
            }
            if (!validFlag)
            {
                return null;
            }
            return valStr;
        }
    }
}
