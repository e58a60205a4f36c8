/*
 * Holds a property attribute that carries an integer ID, plus a helper that changes a string's
 * case.
 */
using System;
using System.Text;

namespace VELRITIX.AccessDevice.DeviceController {
    [AttributeUsage(AttributeTargets.Property)]
    internal class OperatorID : Attribute {
        private int id;
        public OperatorID(int id) {
            this.id = id;
        }
        public int ID {
            get {
                return this.id;
            }
        }
    }
    internal class OperatorUtils {
        /// <summary>
        /// Lowercases everything, then uppercases the first character: "hELLO" gives "Hello". Empty
        /// input stays empty, and null throws.
        /// </summary>
        public static string MakeFirsUpperNexLower(string source) {
            StringBuilder sb = new StringBuilder(source.ToLower());
            if (sb.Length > 0) {
                sb[0] = char.ToUpper(sb[0]);
            }
            return sb.ToString();
        }
    }
}
