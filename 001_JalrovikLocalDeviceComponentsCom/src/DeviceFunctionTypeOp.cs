/*
 * Classifies the device as an MFP or a printer and returns one of the MFP and PRINTER strings. A
 * table filled once by the constructor maps exact model names to their class. GetCommand and
 * GetValue both test the inherited _modelName against it, so a listed model needs no query and its
 * answer comes straight from the table. For other models GetCommand asks for one object with PJL
 * KGETOBJ, and GetValue decodes the BER payload of the first reply and checks whether it contains
 * FUNCTION_TYPE_MFP_OID. Both calls must see the same _modelName, or GetValue would parse a reply
 * to a command that was never sent.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class DeviceFunctionTypeOp : BaseOperator
    {
        /// <summary>
        /// These are the only two results GetValue can give. Both the table entries and the query
        /// path produce exactly one of these strings.
        /// </summary>
        const string MFP = "KM MFP";
        const string PRINTER = "KM Printer";
        /// <summary>
        /// This value is matched as a substring of the decoded reply, not compared for equality. A
        /// longer OID that begins with this text also counts as an MFP.
        /// </summary>
        const string FUNCTION_TYPE_MFP_OID = "1.3.6.1.4.1.1347.44";
        /// <summary>
        /// Exact-match lookup from model name to MFP or PRINTER, using the default case-sensitive
        /// comparer. Spacing, punctuation and suffixes such as (J) must all match what _modelName
        /// holds.
        /// </summary>
        private Dictionary<string, string> _devices;

        /// <summary>
        /// The table is filled here, once per instance, so GetCommand and GetValue can both rely on
        /// it being complete.
        /// </summary>
        public DeviceFunctionTypeOp()
        {
            _devices = new Dictionary<string, string>();
            FillDevices();
        }

        /// <summary>
        /// Sends a placeholder command for listed models and a real query for unlisted ones;
        /// initResponse plays no part in the choice. If _modelName is null, Dictionary.ContainsKey
        /// throws ArgumentNullException.
        /// </summary>
        public override string GetCommand(string initResponse)
        {
            if (_devices.ContainsKey(_modelName))
            {
                return "#KM DO_NOTHING";
            }
            else
            {
                // For an unlisted model this requests a single object. Its reply is what GetValue
                // decodes and tests against FUNCTION_TYPE_MFP_OID.
                return "@PJL KGETOBJ OBJ=\"#1.3.6.1.2.1.25.3.2.1.4.2\"";
            }
        }

        public override string GetValue(string response, int index)
        {
            // This is the same test as in GetCommand. A listed model skips all response parsing,
            // and the reply to the placeholder command is never looked at.
            if (_devices.ContainsKey(_modelName))
            {
                // The indexer read cannot fail, because the key was confirmed present on the line
                // above.
                return _devices[_modelName];
            }


            // Start values for the slots that SplitResponse fills by reference. Only the fourth
            // slot is read afterwards.
            int ErrorCode = -1;
            int PayloadLength = -1;
            string BerString = string.Empty;
            string ObjectID = string.Empty;

            // Only the first separated response is examined; any further responses are ignored.
            string[] Responses = SeparateResponses(response);

            // Whatever SplitResponse writes into its fourth ref slot is treated here as the
            // BER-encoded value of the requested object.
            SplitResponse(Responses[0], ref PayloadLength, ref ErrorCode, ref BerString, ref ObjectID);

            string OID = DecodeBerEncoding(BerString);
            // Worked case: a decoded value of 1.3.6.1.4.1.1347.44.1 contains the constant and
            // yields MFP. Any value without it, including an empty string, yields PRINTER.
            if (OID.Contains(FUNCTION_TYPE_MFP_OID))
            {
                OID = MFP;
            }
            else
            {
                OID = PRINTER;
            }

            // Resets the inherited error state. This happens only on the query path, because table
            // hits return before reaching it.
            ClearError();

            return OID;
        }

        /// <summary>
        /// Entries are assigned through the indexer rather than Add, so a repeated key overwrites
        /// its earlier value instead of throwing. Every key repeated in this method is given the
        /// same class both times, so the order of assignments does not change the finished table.
        /// </summary>
        private void FillDevices()
        {
            // Once any entry exists, this guard turns a second call into a no-op.
            if (_devices.Count > 0) return;

            // Each entry states its class explicitly; nothing is derived from the name. A new
            // model is recognised only after a line for it is added here. Until then it falls
            // through to the device query.
            _devices["LS-2000D"] = PRINTER;
            _devices["LS-3900DN"] = PRINTER;
            _devices["LS-4000DN"] = PRINTER;
            _devices["LS-6950DN"] = PRINTER;
            _devices["LS-2020D"] = PRINTER;
            _devices["LS-4020DN"] = PRINTER;
            _devices["LS-6970DN"] = PRINTER;

            // Names with the (J) suffix are separate keys from the same names without it further
            // down. A device reporting either spelling is found only through that spelling's own
            // entry.
            _devices["KM-1650(J)"] = MFP;
            _devices["KM-2050(J)"] = MFP;
            _devices["KM-2550(J)"] = MFP;
            
            _devices["FS-C5200DN"] = PRINTER;
            _devices["FS-C5300DN"] = PRINTER;
            _devices["FS-C5400DN"] = PRINTER;
            _devices["KM-C850(J)"] = MFP;
            _devices["KM-C870(J)"] = MFP;

            _devices["KM-C830(J)"] = MFP;
            _devices["LS-3140MFP"] = MFP;
            _devices["LS-1028MFP"] = MFP;
            _devices["LS-1128MFP"] = MFP;
            _devices["FS-1300D"] = PRINTER;
            _devices["FS-1320D"] = PRINTER;
            _devices["FS-1370DN"] = PRINTER;

            _devices["KM-4530(J)"] = MFP;
            _devices["KM-5530(J)"] = MFP;
            _devices["KM-2530(J)"] = MFP;
            _devices["KM-2531(J)"] = MFP;
            _devices["KM-3530(J)"] = MFP;
            _devices["KM-3531(J)"] = MFP;
            _devices["KM-4030(J)"] = MFP;
            _devices["KM-4031(J)"] = MFP;
            _devices["KM-3035(J)"] = MFP;
            _devices["KM-4035(J)"] = MFP;
            _devices["KM-5035(J)"] = MFP;
            _devices["KM-3050(J)"] = MFP;
            _devices["KM-4050(J)"] = MFP;
            _devices["KM-5050(J)"] = MFP;
            _devices["TASKalfa 420i(J)"] = MFP;
            _devices["TASKalfa 520i(J)"] = MFP;

            _devices["FS-C8020MFP"] = MFP;
            _devices["FS-C8025MFP"] = MFP;

            _devices["KM-6030(J)"] = MFP;
            _devices["KM-8030(J)"] = MFP;
            _devices["TASKalfa 620(J)"] = MFP;
            _devices["TASKalfa 820(J)"] = MFP;
            _devices["LS-9500DN"] = PRINTER;
            _devices["LS-9550DN"] = PRINTER;
            _devices["LS-9520DN"] = PRINTER;
            // The space before (J) is part of this key. A model string without that space would
            // not match this entry.
            _devices["FS-9130DN (J)"] = PRINTER;
            _devices["LS-9530DN"] = PRINTER;
            _devices["LS-C8026N"] = PRINTER;

            _devices["KM-C2630(J)"] = MFP;
            _devices["TASKalfa 181(J)"] = MFP;
            _devices["TASKalfa 221(J)"] = MFP;
            _devices["KM-6330(J)"] = MFP;
            _devices["KM-7530(J)"] = MFP;
            _devices["TASKalfa 552ci"] = MFP;
            _devices["LS-C8500DN"] = PRINTER;

            _devices["KM-2560(J)"] = MFP;
            _devices["KM-3060(J)"] = MFP;
            _devices["KM-2540(J)"] = MFP;
            _devices["KM-3040(J)"] = MFP;
            _devices["TASKalfa 300i(J)"] = MFP;
            _devices["KM-C2520(J)"] = MFP;
            _devices["KM-C3225(J)"] = MFP;
            _devices["KM-C3232(J)"] = MFP;
            _devices["KM-C2525E(J)"] = MFP;
            _devices["KM-C3225E(J)"] = MFP;
            _devices["KM-C3232E(J)"] = MFP;
            _devices["KM-C4035E(J)"] = MFP;

            _devices["LS-C8100DN"] = PRINTER;
            _devices["LS-C8100DN+"] = PRINTER;
            _devices["LS-800"] = PRINTER;
            _devices["LS-1200"] = PRINTER;
            _devices["LS-1500"] = PRINTER;
            _devices["LS-1550"] = PRINTER;
            _devices["LS-1700"] = PRINTER;
            _devices["LS-1800"] = PRINTER;
            _devices["LS-3500"] = PRINTER;
            _devices["LS-3550"] = PRINTER;
            _devices["LS-3700"] = PRINTER;
            _devices["LS-3800"] = PRINTER;
            _devices["LS-1820"] = PRINTER;
            _devices["LS-3820N"] = PRINTER;
            _devices["LS-3830N"] = PRINTER;
            _devices["LS-6020"] = PRINTER;
            _devices["LS-6500"] = PRINTER;
            _devices["LS-6700"] = PRINTER;
            _devices["LS-6700S"] = PRINTER;
            _devices["LS-6550"] = PRINTER;
            _devices["LS-6800"] = PRINTER;
            _devices["LS-6820N"] = PRINTER;
            _devices["LS-7000"] = PRINTER;
            _devices["LS-7000+"] = PRINTER;
            _devices["LS-7700"] = PRINTER;
            _devices["LS-9000"] = PRINTER;
            _devices["LS-C5016N"] = PRINTER;
            _devices["LS-C5030N"] = PRINTER;
            _devices["LS-C8008N"] = PRINTER;
            _devices["FS-2000D"] = PRINTER;
            _devices["FS-3900DN"] = PRINTER;
            _devices["EP 370DN"] = PRINTER;
            _devices["FS-4000DN"] = PRINTER;
            _devices["EP 470DN"] = PRINTER;
            _devices["FS-6950DN"] = PRINTER;
            _devices["FS-2020D"] = PRINTER;
            _devices["FS-3920DN"] = PRINTER;
            _devices["FS-4020DN"] = PRINTER;
            _devices["FS-6970DN"] = PRINTER;
            _devices["FS-2025D"] = PRINTER;
            _devices["FS-3925D"] = PRINTER;
            _devices["FS-4025D"] = PRINTER;
            _devices["FS-6975"] = PRINTER;
            _devices["KM-1620"] = MFP;
            _devices["KM-2020"] = MFP;
            _devices["KM-1650"] = MFP;
            _devices["KM-2050"] = MFP;
            _devices["KM-2550"] = MFP;
            _devices["KM-1635"] = MFP;
            _devices["KM-2035"] = MFP;
            _devices["KM-1648"] = MFP;
            _devices["KM-4230"] = MFP;
            _devices["KM-5230"] = MFP;

            // FS-C5200DN through FS-C5400DN were already set to PRINTER earlier in this method.
            // These lines repeat the same value, so the table does not change.
            _devices["FS-C5100DN"] = PRINTER;
            _devices["FS-C5200DN"] = PRINTER;
            _devices["FS-C5300DN"] = PRINTER;
            _devices["FS-C5400DN"] = PRINTER;
            _devices["FS-C5350DN"] = PRINTER;
            _devices["KM-C850"] = MFP;
            _devices["KM-C4008"] = MFP;
            _devices["CS-C4008"] = MFP;
            _devices["KM-C830"] = MFP;

            _devices["FS-3040MFP"] = MFP;
            _devices["FS-3140MFP"] = MFP;
            _devices["FS-1024MFP"] = MFP;
            _devices["FS-1124MFP"] = MFP;
            _devices["KM-1500"] = MFP;
            _devices["FS-1018MFP"] = MFP;
            _devices["KM-1815"] = MFP;
            _devices["CS-1815"] = MFP;
            _devices["FS-1118MFP"] = MFP;
            _devices["KM-1820"] = MFP;
            _devices["CS-1820"] = MFP;
            _devices["FS-1028MFP"] = MFP;
            _devices["KM-2810"] = MFP;
            _devices["CS-2810"] = MFP;
            _devices["FS-1128MFP"] = MFP;
            _devices["KM-2820"] = MFP;
            _devices["CS-2820"] = MFP;
            _devices["FS-1110"] = PRINTER;
            _devices["FS-1100"] = PRINTER;
            _devices["FS-1300D"] = PRINTER;
            _devices["FS-1120D"] = PRINTER;
            _devices["FS-1320D"] = PRINTER;
            _devices["FS-1350DN"] = PRINTER;
            _devices["FS-1370DN"] = PRINTER;
            _devices["FS-1016MFP"] = MFP;
            _devices["FS-1116MFP"] = MFP;

            _devices["KM-4530"] = MFP;
            _devices["KM-5530"] = MFP;
            _devices["KM-2530"] = MFP;
            _devices["KM-3530"] = MFP;
            _devices["KM-4030"] = MFP;
            _devices["KM-3035"] = MFP;
            _devices["KM-4035"] = MFP;
            _devices["KM-5035"] = MFP;
            _devices["KM-3050"] = MFP;
            _devices["KM-4050"] = MFP;
            _devices["KM-5050"] = MFP;
            _devices["TASKalfa 420i"] = MFP;
            _devices["CS-420i"] = MFP;
            _devices["TASKalfa 520i"] = MFP;
            _devices["CS-520i"] = MFP;

            _devices["FS-C2026MFP"] = MFP;
            _devices["FS-C2126MFP"] = MFP;
            _devices["FS-C5150DN"] = PRINTER;
            _devices["FS-C5250DN"] = PRINTER;
            _devices["TASKalfa 205c"] = MFP;
            _devices["FS-C8020MFP"] = MFP;
            _devices["TASKalfa 255c"] = MFP;
            _devices["FS-C8025MFP"] = MFP;

            _devices["KM-6030"] = MFP;
            _devices["KM-8030"] = MFP;
            _devices["TASKalfa 620"] = MFP;
            _devices["Copystar 620"] = MFP;
            _devices["TASKalfa 820"] = MFP;
            _devices["Copystar 820"] = MFP;
            _devices["FS-9100DN"] = PRINTER;
            _devices["FS-9500DN"] = PRINTER;
            _devices["FS-9120DN"] = PRINTER;
            _devices["FS-9520DN"] = PRINTER;
            _devices["FS-9130DN"] = PRINTER;
            _devices["FS-9530DN"] = PRINTER;
            _devices["EP 510DN"] = PRINTER;
            _devices["FS-C5000D"] = PRINTER;
            _devices["FS-C5010DN"] = PRINTER;
            // Unlike most TASKalfa keys, this one has no space. Lookup is exact, so only a model
            // string written without the space matches it.
            _devices["TASKalfa255"] = MFP;
            _devices["FS-6025MFP"] = MFP;
            _devices["TASKalfa 305"] = MFP;
            _devices["FS-6030MFP"] = MFP;
            _devices["FS-C8026N"] = PRINTER;

            _devices["KM-C2630"] = MFP;
            _devices["TASKalfa 181"] = MFP;
            _devices["Copystar 181"] = MFP;
            _devices["TASKalfa 221"] = MFP;
            _devices["Copystar 221"] = MFP;
            _devices["TASKalfa 180"] = MFP;
            _devices["Copystar 180"] = MFP;
            _devices["TASKalfa 220"] = MFP;
            _devices["Copystar 220"] = MFP;
            _devices["KM-6230"] = MFP;
            _devices["KM-6330"] = MFP;
            _devices["KM-7530"] = MFP;
            _devices["KM-1510"] = MFP;
            _devices["KM-1810"] = MFP;
            _devices["KM-1530"] = MFP;
            _devices["KM-1570"] = MFP;
            _devices["KM-2030"] = MFP;
            _devices["KM-2070"] = MFP;

            _devices["TASKalfa 552ci"] = MFP;
            _devices["TASKalfa 250ci"] = MFP;
            _devices["Copystar 250ci"] = MFP;
            _devices["TASKalfa 300ci"] = MFP;
            _devices["Copystar 300ci"] = MFP;
            _devices["TASKalfa 400ci"] = MFP;
            _devices["Copystar 400ci"] = MFP;
            _devices["TASKalfa 500ci"] = MFP;
            _devices["Copystar 500ci"] = MFP;
            _devices["FS-C8500DN"] = PRINTER;

            _devices["KM-2560"] = MFP;
            _devices["KM-3060"] = MFP;
            _devices["KM-2540"] = MFP;
            _devices["KM-3040"] = MFP;
            _devices["TASKalfa 300i"] = MFP;
            _devices["FS-720"] = PRINTER;
            _devices["FS-820"] = PRINTER;
            _devices["FS-920"] = PRINTER;
            _devices["KM-C2520"] = MFP;
            _devices["KM-C3225"] = MFP;
            _devices["KM-C3232"] = MFP;
            _devices["KM-C2525E"] = MFP;
            _devices["KM-C3225E"] = MFP;
            _devices["KM-C3232E"] = MFP;
            _devices["KM-C4035E"] = MFP;

            _devices["FS-C8100DN"] = PRINTER;
            _devices["EP C320DN"] = PRINTER;
            _devices["FS-C8100DN+"] = PRINTER;
            _devices["FS-400"] = PRINTER;
            _devices["FS-600"] = PRINTER;
            _devices["FS-680"] = PRINTER;
            _devices["FS-800"] = PRINTER;
            _devices["FS-850"] = PRINTER;
            _devices["FS-1000"] = PRINTER;
            _devices["FS-1000+"] = PRINTER;
            _devices["FS-1010"] = PRINTER;
            _devices["FS-1020D"] = PRINTER;
            _devices["FS-1030D"] = PRINTER;
            _devices["FS-1050"] = PRINTER;
            _devices["FS-1200"] = PRINTER;
            _devices["FS-1500"] = PRINTER;
            _devices["FS-1550"] = PRINTER;
            // Keys containing spaces and parenthesised text must match the reported model name
            // character for character. That includes runs of whitespace, as in the FS-3400+ entry
            // below.
            _devices["FS-1550+ (Network)"] = PRINTER;
            _devices["FS-1600"] = PRINTER;
            _devices["FS-1600+ (Network)"] = PRINTER;
            _devices["FS-1700"] = PRINTER;
            _devices["FS-1700+"] = PRINTER;
            _devices["FS-1750"] = PRINTER;
            _devices["FS-1800"] = PRINTER;
            _devices["FS-1800+"] = PRINTER;
            _devices["FS-1900"] = PRINTER;
            _devices["FS-1920"] = PRINTER;
            _devices["FS-3400"] = PRINTER;
            _devices["FS-3400+  (Network)"] = PRINTER;
            _devices["FS-3500"] = PRINTER;
            _devices["FS-3600"] = PRINTER;
            _devices["FS-3600+ (Network)"] = PRINTER;
            _devices["FS-3700"] = PRINTER;
            _devices["FS-3700+"] = PRINTER;
            _devices["FS-3750"] = PRINTER;
            _devices["FS-3800"] = PRINTER;
            _devices["FS-3820N"] = PRINTER;
            _devices["FS-3830N"] = PRINTER;
            _devices["FS-5500"] = PRINTER;
            _devices["FS-5800C"] = PRINTER;
            _devices["FS-5900C"] = PRINTER;
            _devices["Ci1100"] = PRINTER;
            _devices["FS-6020"] = PRINTER;
            _devices["FS-6026"] = PRINTER;
            _devices["FS-6300"] = PRINTER;
            _devices["FS-6350TW"] = PRINTER;
            _devices["FS-6500"] = PRINTER;
            _devices["FS-6500+"] = PRINTER;
            _devices["FS-6700"] = PRINTER;
            _devices["FS-6750"] = PRINTER;
            _devices["FS-6900"] = PRINTER;
            _devices["FS-6950TW"] = PRINTER;
            _devices["FS-6950"] = PRINTER;
            _devices["FS-7000"] = PRINTER;
            _devices["FS-7000+"] = PRINTER;
            _devices["FS-9000"] = PRINTER;
            _devices["FS-C5015N"] = PRINTER;
            _devices["FS-C5016N"] = PRINTER;
            _devices["FS-C5020N"] = PRINTER;
            _devices["EP C170N"] = PRINTER;
            _devices["FS-C5025N"] = PRINTER;
            _devices["EP C220N"] = PRINTER;
            _devices["FS-C5030N"] = PRINTER;
            _devices["EP C270N"] = PRINTER;
            _devices["FS-C8008N"] = PRINTER;
            _devices["TASKalfa 550c"] = MFP;
            _devices["TASKalfa 650c"] = MFP;
            _devices["TASKalfa 750c"] = MFP;
            // This is the last entry. Any model not present by this point is classified at run
            // time from the device's reply.
            _devices["FS-C1020MFP"] = MFP;
        }

    }
}
