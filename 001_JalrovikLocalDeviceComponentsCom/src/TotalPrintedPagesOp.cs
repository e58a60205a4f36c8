/*
 * Reads a device's total printed page count in one of three ways, chosen by the inherited
 * _logicType. Logic types 1 and 2 query a counter object with KGETNEXTOBJ and leave the parsing to
 * BaseCounterOp. Any other value sends PJL INFO PAGECOUNT and parses the plain-text reply here.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    using System;
    using System.Collections.Generic;

    public class TotalPrintedPagesOp : BaseCounterOp
    {
        public override string GetCommand(string initResponse)
        {
            if (_logicType == 2)
            {
                // @PJL KGETNEXTOBJ OBJ="#1.3.6.1.4.1.1347.43.10.1.1.12"

                return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.43.10.1.1.12\"";
            }
            else if (_logicType == 1)
            {
                // @PJL KGETNEXTOBJ OBJ="#1.3.6.1.2.1.43.10.2.1.4"
                return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.2.1.43.10.2.1.4\"";
            }
            else{
                return "@PJL INFO PAGECOUNT";
            }
        }


        public override string GetValue(string response, int index)
        {
            if (_logicType == 1 || _logicType == 2)
            {
                return base.GetValue(response, index);
            }
            else
            {
                // The reply is split on CRLF only, with empty lines dropped, and the first line
                // that starts with a digit is taken. For "@PJL INFO PAGECOUNT\r\n12345\r\n" that
                // line is "12345", and it is returned as the original string.
                List<string> lines = new List<string>(response.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries));

                string countLine = lines.Find(line => line.Length > 0 && Char.IsDigit(line[0]));
                int result;

                // TryParse fails on null, on trailing text such as "12345 pages" and on values
                // above Int32.MaxValue. Each of these cases ends in the exception.
                bool isParsable = Int32.TryParse(countLine, out result);

                if (countLine != null && isParsable)
                {
                    return countLine;
                }
                else
                {
                    throw new UnexpectedResponseException("\"Total printed pages\" counter cannot be determined, countLine = " + countLine);
                }
            }
        }

    }
}
