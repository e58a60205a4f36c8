/*
 * Queries seven columns of the printer alert table in one batch of PJL KGETNEXTOBJ requests and
 * turns the replies into ranked alert rows. GetValue sorts each error-free reply into a per-column
 * list by the OID it names and rebuilds rows by position. It then buckets the rows so jams come
 * first, then open covers, then empty toner, then any other code, with ready rows dropped. It
 * returns all rows, or one row by a 1-based index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    class AlertTableNewOP : Operators.BaseOperator
    {
        #region Constants

        /// <summary>
        /// These OIDs are used both in the command and in a substring test against each reply's
        /// OID, so changing one changes both the request and how replies are sorted.
        /// </summary>
        static string PRT_ALERT_SEVERITY_LEVEL = "1.3.6.1.2.1.43.18.1.1.2";	// (1)prtAlertSeverityLevel
        static string PRT_ALERT_CODE = "1.3.6.1.2.1.43.18.1.1.7";		// (7)prtAlertCode
        static string PRT_ALERT_GROUP = "1.3.6.1.2.1.43.18.1.1.4";		// (4)prtAlertGroup
        static string PRT_ALERT_GROUP_INDEX = "1.3.6.1.2.1.43.18.1.1.5";	// (5)prtAlertGroupIndex
        static string PRT_ALERT_LOCATION = "1.3.6.1.2.1.43.18.1.1.6";	// (6)prtAlertLocation
        static string PRT_ALERT_TRAINING_LEVEL = "1.3.6.1.2.1.43.18.1.1.3";	// (3)prtAlertTrainingLevel
        static string PRT_ALERT_DESCRIPTION = "1.3.6.1.2.1.43.18.1.1.8";	// (8)prtAlertDescription

        /// <summary>
        /// Codes are compared as strings, and each priority constant is the bucket in responseStack
        /// for that code's rows. Codes not listed here go to bucket 3, and CODE_READY rows are left
        /// out.
        /// </summary>
        const string CODE_READY = "503";
        const string CODE_JAM = "8"; const int CODE_JAM_PRIORITY = 0;
        const string CODE_COVEROPEN = "3"; const int CODE_COVEROPEN_PRIORITY = 1;
        const string CODE_TONEREMPTY = "1101"; const int CODE_TONEREMPTY_PRIORITY = 2;

        static string COMMAND =
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_SEVERITY_LEVEL + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_TRAINING_LEVEL + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_GROUP + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_GROUP_INDEX + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_LOCATION + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_CODE + "\"" + BaseOperator.COMMANDS_SEPARATOR +
            "@PJL KGETNEXTOBJ OBJ=\"#" + PRT_ALERT_DESCRIPTION + "\"";

        #endregion

        public override string GetCommand(string initResponse)
        {
            return COMMAND;
        }

        public override string GetValue(string response, int index)
        {
            var responses = SeparateResponses(response);
            var severityCodes = new List<string>();
            var codes = new List<string>();
            var groups = new List<string>();
            var groupIndexes = new List<string>();
            var locations = new List<string>();
            var trainingLevel = new List<string>();
            var description = new List<string>();

            foreach (var res in responses)
            {
                int ec = 0, dLvl = 0;
                string val = null, oid = null;

                SplitResponse(res, ref ec, ref dLvl, ref val, ref oid);
                // Replies with a non-zero error code add nothing, so that column's list gets fewer
                // entries than the others.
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
                    if (oid.Contains(PRT_ALERT_TRAINING_LEVEL))
                    {
                        trainingLevel.Add(val);
                    }
                    if (oid.Contains(PRT_ALERT_DESCRIPTION))
                    {
                        description.Add(val);
                    }
                }
            }

            List<string[]>[] responseStack = new List<string[]>[4];

            // Entry i of each column list is taken as alert i, and the loop runs once per alert
            // code. A column with fewer entries is padded with "0".
            for (int i = 0; i < codes.Count; i++)
            {
                string severityCode = severityCodes.Count > i ? severityCodes[i] : "0";
                string code = codes.Count > i ? codes[i] : "0";
                string group = groups.Count > i ? groups[i] : "0";
                string groupIndex = groupIndexes.Count > i ? groupIndexes[i] : "0";
                string location = locations.Count > i ? locations[i] : "0";
                string level = trainingLevel.Count > i ? trainingLevel[i] : "0";
                string desc = description.Count > i ? description[i] : "0";
                // A row is skipped only when at least five codes came back and its severity, code,
                // group, group index and location all equal these values. With fewer than five
                // codes, every row passes.
                if (codes.Count < 5 ||
                    !"4".Equals(severityCode) ||
                    !"1".Equals(code) ||
                    !"10".Equals(group) ||
                    !"1".Equals(groupIndex) ||
                    !"0".Equals(location))
                {
                    // Example: codes "8", "503", "1101", "42" put the jam row in bucket 0, drop
                    // the ready row, and put the toner row in bucket 2 and the code-42 row in
                    // bucket 3. Within a bucket, rows keep device order.
                    int priority = 3;
                    if (!CODE_READY.Equals(code))
                    {
                        if (CODE_JAM.Equals(code)) priority = CODE_JAM_PRIORITY;
                        else if (CODE_COVEROPEN.Equals(code)) priority = CODE_COVEROPEN_PRIORITY;
                        else if (CODE_TONEREMPTY.Equals(code)) priority = CODE_TONEREMPTY_PRIORITY;

                        if (responseStack[priority] == null)
                        {
                            responseStack[priority] = new List<string[]>();
                        }
                        // Field order is severity, location, group, group index, training level,
                        // code, description; callers that split on commas depend on it.
                        responseStack[priority].Add(new string[] { severityCode, location, group, groupIndex, level, code, desc });
                    }
                }
            }

            responseStack = responseStack.Where(arr => arr != null).ToArray();

            var buff = new List<string>();
            foreach (var tmp in responseStack)
            {
                foreach (var tmpVal in tmp)
                {
                    buff.Add(string.Join(",", tmpVal));
                }
            }

            // index = 0 の場合に全てのアラートを取得結果として返す
            if (index == 0)
            {
                return string.Join(";", buff.ToArray());
            }
            else if (index <= buff.Count)
            {
                // Continuing the example, buff holds the jam, toner and code-42 rows, so index 1
                // gives the jam row, index 3 the code-42 row, and index 4 throws.
                return buff[index - 1];
            }
            throw new IndexOutOfRangeException();
        }
    }
}
