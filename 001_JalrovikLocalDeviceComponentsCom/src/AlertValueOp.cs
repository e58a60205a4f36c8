/*
 * Holds two operators that read printer alert data through PJL KGETNEXTOBJ. AlertStatusCodeOp asks
 * for one OID and returns every error-free value joined by semicolons. AlertValueOp asks for five
 * alert-table columns and rebuilds rows by position from the per-column lists. It keeps at most
 * one row for each of four priorities: jam, open cover, empty toner and any other code, with ready
 * rows dropped.
 */
using System;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    class AlertStatusCodeOp : Operators.BaseOperator
    {
        public override string GetCommand(string initResponse)
        {
            return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.43.18.2.1.3\"";
        }

        /// <summary>
        /// The index argument is ignored. Each reply whose error code is 0 adds its value in reply
        /// order, and with no such reply the result is an empty string.
        /// </summary>
        public override string GetValue(string response, int index)
        {
            var responses = SeparateResponses(response);
            var codes = new System.Collections.Generic.List<string>();

            foreach (var res in responses)
            {
                int ec = 0, dLvl = 0;
                string val = null, oid = null;
                SplitResponse(res, ref ec, ref dLvl, ref val, ref oid);
                if (ec == 0)
                {
                    codes.Add(val);
                    continue;
                }
            }
            return string.Join(";", codes);
        }
    }

    class AlertValueOp : Operators.BaseOperator
    {
        #region Constants

        static string PRT_ALERT_SEVERITY_LEVEL = "1.3.6.1.2.1.43.18.1.1.2";	// (1)prtAlertSeverityLevel
        static string PRT_ALERT_CODE = "1.3.6.1.2.1.43.18.1.1.7";		// (7)prtAlertCode
        static string PRT_ALERT_GROUP = "1.3.6.1.2.1.43.18.1.1.4";		// (4)prtAlertGroup
        static string PRT_ALERT_GROUP_INDEX = "1.3.6.1.2.1.43.18.1.1.5";	// (5)prtAlertGroupIndex
        static string PRT_ALERT_LOCATION = "1.3.6.1.2.1.43.18.1.1.6";	// (6)prtAlertLocation

        const string CODE_READY = "503";
        const string CODE_JAM = "8"; const int CODE_JAM_PRIORITY = 0;
        const string CODE_COVEROPEN = "3"; const int CODE_COVEROPEN_PRIORITY = 1;
        const string CODE_TONEREMPTY = "1101"; const int CODE_TONEREMPTY_PRIORITY = 2;

        /// <summary>
        /// GetValue sorts replies by the OID they name, not by the order of the requests here.
        /// </summary>
        static string COMMAND =
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_SEVERITY_LEVEL + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_CODE + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_GROUP + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_GROUP_INDEX + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_LOCATION + "\"";

        #endregion

        public override string GetCommand(string initResponse)
        {
            return COMMAND;
        }

        public override string GetValue(string response, int index)
        {
            var responses = SeparateResponses(response);
            var severityCodes = new System.Collections.Generic.List<string>();
            var codes = new System.Collections.Generic.List<string>();
            var groups = new System.Collections.Generic.List<string>();
            var groupIndexes = new System.Collections.Generic.List<string>();
            var locations = new System.Collections.Generic.List<string>();

            foreach (var res in responses)
            {
                int ec = 0, dLvl = 0;
                string val = null, oid = null;

                SplitResponse(res, ref ec, ref dLvl, ref val, ref oid);
                // Replies with a non-zero error code are dropped, leaving that column's list
                // shorter than the others.
                if (ec == 0)
                {
                    if (oid.Contains(PRT_ALERT_SEVERITY_LEVEL))
                    {
                        severityCodes.Add(val);
                    }
                    if (oid.Contains(PRT_ALERT_CODE))
                    {
                        codes.Add(val);
                    }
                    if (oid.Contains(PRT_ALERT_GROUP))
                    {
                        groups.Add(val);
                    }
                    if (oid.Contains(PRT_ALERT_GROUP_INDEX))
                    {
                        groupIndexes.Add(val);
                    }
                    if (oid.Contains(PRT_ALERT_LOCATION))
                    {
                        locations.Add(val);
                    }
                }
            }

            // There is one slot per priority rather than a list, so a later alert with the same
            // priority replaces the earlier one.
            string[][] responseStack = new string[4][];

            // Entry i of each column list is taken as alert i; a column with fewer entries is
            // padded with "0".
            for (int i = 0; i < codes.Count; i++)
            {
                string severityCode = severityCodes.Count > i ? severityCodes[i] : "0";
                string code = codes.Count > i ? codes[i] : "0";
                string group = groups.Count > i ? groups[i] : "0";
                string groupIndex = groupIndexes.Count > i ? groupIndexes[i] : "0";
                string location = locations.Count > i ? locations[i] : "0";
                // A row is skipped only when at least five codes came back and its severity, code,
                // group, group index and location all equal these values.
                if (codes.Count < 5 ||
                    !"4".Equals(severityCode) ||
                    !"1".Equals(code) ||
                    !"10".Equals(group) ||
                    !"1".Equals(groupIndex) ||
                    !"0".Equals(location))
                {
                    if (!CODE_READY.Equals(code))
                    {
                        // Fields are joined as severity, code, group, group index, location.
                        // Example: codes "3", "42", "3" leave slot 1 holding the third row and
                        // slot 3 the second row, so the result lists the later cover-open row
                        // first, then the code-42 row.
                        var alert = new string[] { severityCode, code, group, groupIndex, location };
                        if (CODE_JAM.Equals(code)) responseStack[CODE_JAM_PRIORITY] = alert;
                        else if (CODE_COVEROPEN.Equals(code)) responseStack[CODE_COVEROPEN_PRIORITY] = alert;
                        else if (CODE_TONEREMPTY.Equals(code)) responseStack[CODE_TONEREMPTY_PRIORITY] = alert;
                        else responseStack[3] = alert;
                    }
                }
            }

            // Only filled slots are kept, in priority order, so index 1 is the highest-priority
            // alert present and an index past the count throws IndexOutOfRangeException.
            responseStack = responseStack.Where(arr => arr != null).ToArray();

            // index = 0 の場合に全てのアラートを取得結果として返す
            if (index == 0)
            {
                return string.Join(";", responseStack.Select(arr => string.Join(",", arr)).ToArray());
            }
            else if (index <= responseStack.Length)
            {
                return string.Join(",", responseStack[index - 1]);
            }
            throw new IndexOutOfRangeException();
        }
    }
}
