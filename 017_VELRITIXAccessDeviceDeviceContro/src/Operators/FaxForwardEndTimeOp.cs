/*
 * Handles the string setting kmFaxForwardEndTime (property 6184) and accepts only a valid 24-hour
 * "HH:MM" time on write.
 */
using System;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxForwardEndTimeOp : TemplateStringOp
    {
        public FaxForwardEndTimeOp() : base(6184, "kmFaxForwardEndTime", 4) { }
        /// <summary>
        /// The value must be exactly five characters, with ':' at position 2 and digits elsewhere,
        /// and its hour and minute must be below 24 and 60. For example, "07:30" passes, while
        /// "7:30" (length 4) and "24:00" (hour too large) both return null.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            bool validFlag = true;
            String valStr = value.ToString();
            validFlag = validFlag && (valStr.Length == 5);
            for (int i = 0; validFlag && i < valStr.Length; i++)
            {
                if (i == 2)
                {
                    validFlag = validFlag && (valStr[i] == ':');
                }
                else
                {
                    validFlag = validFlag && Char.IsDigit(valStr[i]);
                }
            }
            // The numbers are parsed only after the format check passes, so Int32.Parse always
            // receives two digit characters.
            if (validFlag)
            {
                Int32 hour = Int32.Parse(valStr.Substring(0, 2));
                Int32 minute = Int32.Parse(valStr.Substring(3, 2));
                validFlag = validFlag && (hour < 24) && (minute < 60);
            }
            if (!validFlag)
            {
                return null;
            }
            return valStr;
        }
    }
}
