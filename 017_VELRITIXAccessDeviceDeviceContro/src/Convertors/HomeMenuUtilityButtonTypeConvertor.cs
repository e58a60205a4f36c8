/*
 * Maps integer codes to utility button names and back, through a lazily created shared dictionary.
 * Vo2Ui throws for a code that is not in the table. Ui2Vo returns the first code whose name equals
 * the given text, or 0 when none does.
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class HomeMenuUtilityButtonTypeConvertor
    {
        private static HomeMenuUtilityButtonTypeConvertor instance;
        /// <summary>
        /// Keys are unique codes, but the names are not: "PROGRAM" is stored under two codes.
        /// </summary>
        private readonly Dictionary<int, string> keyValues = new Dictionary<int, string>();

        private HomeMenuUtilityButtonTypeConvertor()
        {
            this.keyValues.Add(30303, "STATUS");
            this.keyValues.Add(30304, "HELP");
            this.keyValues.Add(30305, "LANGUAGE");
            this.keyValues.Add(30306, "ACCESSIBILITY");
            this.keyValues.Add(30307, "PROGRAM");
            this.keyValues.Add(30308, "DIGITAL_NOTE");
            this.keyValues.Add(30309, "SYSTEM");
            this.keyValues.Add(30310, "REFERENCE");            
            // This is a second code for "PROGRAM", alongside 30307. Ui2Vo("PROGRAM") returns
            // whichever of the two the dictionary enumerates first.
            this.keyValues.Add(30316, "PROGRAM");
            this.keyValues.Add(30317, "PAPER_CONFIRMATION");
            this.keyValues.Add(30318, "WIFI_DIRECT");
            this.keyValues.Add(30324, "FAX_RECEPTION_HISTORY");
            this.keyValues.Add(30323, "FAX_TRANSMISSION_HISTORY");
            this.keyValues.Add(60187, "NETWORK_SETTING");            
        }

        public static HomeMenuUtilityButtonTypeConvertor GetInstance()
        {
            return instance ?? (instance = new HomeMenuUtilityButtonTypeConvertor());
        }

        /// <summary>
        /// Unlike the other convertors, an unknown code is an error here, reported as a
        /// System.Exception that carries the code in its message.
        /// </summary>
        public string Vo2Ui(int data)
        {
            string returnValue;
            if (this.keyValues.ContainsKey(data))
            {
                returnValue = this.keyValues[data];
            }
            else
            {
                throw new Exception("Value was not found for device property " + data);
            }

            return returnValue;
        }

        /// <summary>
        /// String.Equals is ordinal and case-sensitive. A null value equals no name, and 0 is not a
        /// key, so 0 signals that no name matched.
        /// </summary>
        public int Ui2Vo(string value)
        {
            int returnValue = 0;
            foreach (int key in this.keyValues.Keys)
            {
                if (this.keyValues[key].Equals(value))
                {
                    returnValue = key;
                    break;
                }
            }

            return returnValue;
        }
    }
}
