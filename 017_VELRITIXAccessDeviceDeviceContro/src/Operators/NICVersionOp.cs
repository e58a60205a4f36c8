/*
 * Reads the NIC version property over SNMP in up to two stages. It first fetches sysDescr and, for
 * a recognised interface card, answers part of that text; otherwise it fetches three numeric parts
 * of the NIC module and joins them. Every fetch goes through Read, which sends a GET for one key
 * with the caller's id parameters, then asks the shared context for that send's error. Writes are
 * always refused.
 */
using System.Collections;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Version of the network interface card (property 5019), read only. An optional interface
    /// card names itself in sysDescr ("... I/F IB-xx ...": the text from "IB" on); otherwise the
    /// version is the major, release and sub numbers of the NIC module as "SEH major.release.sub".
    /// </summary>
    public class NICVersionOp : OperatorImpl
    {
        private const string KEY_SYSDESCR = "sysDescr";
        private static readonly string[] KEYS_SEH = { "sehNicVersionMajor", "sehNicVersionRelease", "sehNicVersionSub" };
        private static readonly string[] SYS_IB_PREFIXES = { "JALROVIK Printer I/F IB", "JALROVIK Print System IB" };
        private const string SYS_IB = "IB";
        private const string SYS_SEH = "SEH ";

        public NICVersionOp()
        {
            propID = 5019;
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            // An invalid operator answers null rather than an ErrorResult.
            if (!IsValid())
            {
                return null;
            }
            RequestResult err = Read(KEY_SYSDESCR, (Hashtable)idparam, out ContextData descr);
            if (err != null)
            {
                return err;
            }
            string sysDescr = descr != null && descr.Count > 0 ? descr.getStringAt(0) : null;
            // The method group binds to string.StartsWith(string), which compares by the current
            // culture.
            if (sysDescr != null && SYS_IB_PREFIXES.Any(sysDescr.StartsWith))
            {
                // Neither prefix holds an IB before its last two letters, so IndexOf finds the
                // prefix's own; e.g. JALROVIK Printer I/F IB-50 Ver 1.0 gives IB-50 Ver 1.0.
                return new RequestResult(sysDescr.Substring(sysDescr.IndexOf(SYS_IB)));
            }

            StringBuilder version = new StringBuilder();
            foreach (string key in KEYS_SEH)
            {
                err = Read(key, (Hashtable)idparam, out ContextData part);
                if (err != null)
                {
                    return err;
                }
                if (part == null || part.Count == 0)
                {
                    return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                }
                // The first part follows SEH and a space, and the others follow dots: parts 2, 5
                // and 13 give SEH 2.5.13. Any failing or empty part ends the read with an error
                // and no partial version.
                version.Append(version.Length > 0 ? "." : SYS_SEH).Append(part.getIntegerAt(0));
            }
            return new RequestResult(version.ToString());
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            return new ErrorResult(Operator_Fields.OP_READ_ONLY);
        }

        private RequestResult Read(string key, Hashtable idparam, out ContextData data)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setParameter(idparam);
            message.setType(AdaptorMessage.GET);
            data = context.sendMessage(adaptor, target, message);
            // The error is held by the context and not returned by sendMessage, so this check has
            // to follow the send it belongs to.
            ErrorObject eo = context.getError();
            return eo.Error ? new ErrorResult(eo) : null;
        }
    }
}
