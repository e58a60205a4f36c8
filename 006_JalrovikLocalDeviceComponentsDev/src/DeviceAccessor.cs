/*
 * Accepts a batch of printer commands joined by the [EOC] separator, runs each part through an
 * IAdaptor and returns the responses joined by the same separator. A part starting with "#KM " is
 * answered locally from adaptor properties or cache actions. A part starting with the KGETNEXTOBJ
 * prefix is expanded into a walk over every following OID under the requested one. Every other
 * part goes to the adaptor's cached send-receive. Failures surface as DeviceAccessorException or
 * one of its subclasses, and after Dispose the accessor refuses commands and property reads.
 */
using System;
using System.Threading;
using System.Xml.Serialization;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    public class DeviceAccessor : IDisposable
    {
        /// <summary>
        /// Separates commands in a request and responses in the result; its nine characters are
        /// also trimmed from the end of each joined result.
        /// </summary>
        private const string COMMANDS_SEPARATOR = "\r\n[EOC]\r\n";
        /// <summary>
        /// Prefix of local pseudo-commands handled by ProcessSpecialCommand instead of being sent
        /// to the device; the trailing space is part of the match.
        /// </summary>
        private const string SPECIAL_COMMAND_MARKER = "#KM ";
        private const string GETNEXT_COMMAND_MARKER = "@PJL KGETNEXTOBJ OBJ=\"#";

        /// <summary>
        /// Assigned once by the constructor and disposed by Dispose; every device exchange and
        /// cache operation goes through it.
        /// </summary>
        private readonly IAdaptor adaptor;

        /// <summary>
        /// These three properties throw ObjectDisposedException once Dispose has run.
        /// </summary>
        public string PrinterName => Disposed?throw new ObjectDisposedException("TORDAVEXDeviceAccessor"):adaptor.PrinterName;
        public string PortName => Disposed ? throw new ObjectDisposedException("TORDAVEXDeviceAccessor") : adaptor.PortName;
        public string Handle => Disposed ? throw new ObjectDisposedException("TORDAVEXDeviceAccessor") : adaptor.Handle;

        public bool Disposed { get; private set; }

        /// <summary>
        /// A null portName is accepted and passed to the adaptor factory as is; a non-null one must
        /// contain "USB" in any letter case, so "usb001" passes and "LPT1" is rejected with
        /// ArgumentException.
        /// </summary>
        public DeviceAccessor(string printerName, string portName)
        {
            if (portName != null && !portName.ToUpper().Contains("USB"))
                throw new ArgumentException("Only USB connections are suppoted", "portName");

            // Writes the assembly name to the log at each enabled level before any device work.
            Log.PutVersion();

            try
            {
                Debug("CONSTRUCTOR: BEFORE creating adapter");
                adaptor = BaseAdaptor.getInstance(printerName, portName);
                Debug("CONSTRUCTOR: AFTER creating adapter");
            }
            catch (Exception e)
            {
                Debug("CONSTRUCTOR: CAUGHT EXCEPTION", e);
                // Any failure inside the adaptor factory becomes ConnectionFailureException with
                // the original kept as inner exception.
                throw new ConnectionFailureException(printerName, portName, "Unable to establish connection", e);
            }
        }

        // The method sends SPL commands and receives data from the control application
        // Possible exceptions: ConnectionFailureException, ConnectionTimeoutException, DeviceAccessorException,
        // ArgumentException, ArgumentNullException, ObjectDisposedException
        public string ExecuteCommand(string command)
        {
            if (Disposed)
                throw new ObjectDisposedException("TORDAVEXDeviceAccessor");

            if (command == null)
                throw new ArgumentNullException("command");

            if (command.Length == 0)
                throw new ArgumentException("Non-empty string is required", "command");

            try
            {
                Debug("ExecuteCommand(): STARTED, command is " + command);

                if (!adaptor.IsConnected)
                {
                    // This is a DeviceAccessorException, so the second catch below rethrows it
                    // unchanged instead of wrapping it.
                    throw new ConnectionFailureException(PrinterName, PortName, "Device connection was lost", null);
                }

                string resultValue = "";
                // Empty pieces are dropped, so two separators in a row between "A" and "B" still
                // give two parts; a command made only of separators gives none, and the trim after
                // the loop then throws, which the last catch turns into DeviceAccessorException.
                string[] commands = command.Split(new[] { COMMANDS_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                Debug("ExecuteCommand(): " + commands.Length + " command(s) detected.");

                // Fixed 160 ms pause once per call, before the first part, however many parts
                // follow.
                System.Threading.Thread.Sleep(160);

                foreach (string commandPart in commands)
                {
                    Debug("ExecuteCommand(): Processing command part: " + commandPart);

                    string responsePart;
                    // A part is routed by its leading text; anything starting with neither prefix
                    // is sent to the adaptor's cached send-receive unchanged.
                    if (commandPart.StartsWith(SPECIAL_COMMAND_MARKER))
                    {
                        responsePart = ProcessSpecialCommand(commandPart);
                    }
                    else if (commandPart.StartsWith(GETNEXT_COMMAND_MARKER))
                    {
                        responsePart = ProcessGetNextCommand(commandPart);
                    }
                    else
                    {
                        responsePart = adaptor.CachedSendReceive(commandPart);
                    }
                    Debug("ExecuteCommand(): Response is " + responsePart);

                    // A null response, as CLEAR_CACHE returns, concatenates as empty; responses
                    // "X" and "Y" build "X", separator, "Y", separator.
                    resultValue += responsePart + COMMANDS_SEPARATOR;
                }

                // Removes only the final separator, leaving "X", separator, "Y" in that example.
                resultValue = resultValue.Substring(0, resultValue.Length - COMMANDS_SEPARATOR.Length);

                Info("ExecuteCommand(): RETURNING: command was " + command);
                Info("ExecuteCommand(): RETURNING: result is " + resultValue);

                return resultValue;
            }
            catch (MailslotTimeoutException e)
            {
                Debug("ExecuteCommand(): CAUGHT EXCEPTION", e);
                // A mailslot timeout thrown by the plain pass-through send is reported as
                // ConnectionTimeoutException with the original inside.
                throw new ConnectionTimeoutException(adaptor.PrinterName, adaptor.PortName, "Command execution timed out", e);
            }
            catch (DeviceAccessorException e)
            {
                Debug("ExecuteCommand(): CAUGHT EXCEPTION", e);
                // Already-typed failures such as ConnectionFailureException and
                // NoSuchNameException are passed on without another wrapper.
                throw;
            }
            catch (Exception e)
            {
                Debug("ExecuteCommand(): CAUGHT EXCEPTION", e);
                throw new DeviceAccessorException(adaptor.PrinterName, adaptor.PortName, "Unable to execute command", e);
            }
        }

        // The method sends SPL commands and receives data from the control application
        // Possible exceptions: DeviceAccessorException, NoSuchNameException
        private string ProcessGetNextCommand(string command)
        {
            // Walks the table: sends get-next for the current OID and, while the returned OID
            // still starts with the initial OID and STATUS is 0, keeps the full response and asks
            // again starting from that returned OID.
            try
            {
                Debug("ProcessGetNextCommand(): STARTED, command is" + command);

                if (Disposed)
                    throw new ObjectDisposedException("TORDAVEXDeviceAccessor");

                string resultValue = "";

                // For @PJL KGETNEXTOBJ OBJ="#1.2" removing the marker gives 1.2" and dropping the
                // last character gives 1.2; this relies on the command ending with exactly one
                // quote.
                string initialOid = command.Substring(GETNEXT_COMMAND_MARKER.Length);
                initialOid = initialOid.Substring(0, initialOid.Length - 1);
                Debug("ProcessGetNextCommand(): initialOid is "+ initialOid);

                while (true)
                {
                    Debug("ProcessGetNextCommand(): Sending command: " + command);
                    string response = adaptor.CachedSendReceive(command);
                    Debug("ProcessGetNextCommand(): Device response is: " + response);

                    int status;
                    int type;
                    string value;
                    string responseOid;
                    SplitResponse(response, out status, out type, out value, out responseOid);

                    // A response with no OID= line, or an empty value after it, ends the walk.
                    if (string.IsNullOrEmpty(responseOid))
                    {
                        Debug("ProcessGetNextCommand(): responseOid is empty, breaking");
                        break;
                    }

                    // The raw value has the form "#1.2.3" with quotes; dropping the first two
                    // characters and the last one gives 1.2.3, the same form as initialOid.
                    responseOid = responseOid.Substring(2, responseOid.Length - 3);
                    Debug("ProcessGetNextCommand(): responseOid is " + responseOid);

                    // The test is a plain string prefix, so under initial OID 1.2 both 1.2.5 and
                    // 1.20 continue the walk; a non-zero STATUS stops it even inside the table.
                    if (!responseOid.StartsWith(initialOid) || status != 0)
                    {
                        Debug("ProcessGetNextCommand(): OID is out of table, breaking");
                        break;
                    }

                    // Each kept response is followed by the separator plus one more CRLF.
                    resultValue += response + "\r\n[EOC]\r\n\r\n";

                    // The next request continues from the OID just returned, so the loop ends only
                    // on an empty, foreign or failing response.
                    command = GETNEXT_COMMAND_MARKER + responseOid + "\"";
                    Debug("ProcessGetNextCommand(): new command is " + command);
                }

                // If not one response fell inside the table, including when the first reply is
                // already outside it, the result is NoSuchNameException with the initial OID as
                // its message.
                if (resultValue.Length == 0)
                {
                    Debug("ProcessGetNextCommand(): result is empty, returning noSuchName");
                    throw new NoSuchNameException(PrinterName, PortName, initialOid, null);
                }

                Debug("ProcessGetNextCommand(): RETURNING result: " + resultValue);
                // Trimming nine characters from the eleven-character tail "\r\n[EOC]\r\n\r\n"
                // leaves a final "\r\n" on the returned text.
                resultValue = resultValue.Substring(0, resultValue.Length - COMMANDS_SEPARATOR.Length);

                return resultValue;
            }
            catch (DeviceAccessorException e)
            {
                Debug("ProcessGetNextCommand(): CAUGHT EXCEPTION", e);
                throw;
            }
            catch (Exception e)
            {
                Debug("ProcessGetNextCommand(): CAUGHT EXCEPTION", e);
                // Anything that is not already a DeviceAccessorException, including
                // ObjectDisposedException from the check above, is wrapped here.
                throw new DeviceAccessorException(adaptor.PrinterName, adaptor.PortName, "Unable to process GET-NEXT command", e);
            }
        }

        // The method parses a response and fills in fields
        // Possible exceptions: DeviceAccessorException
        private void SplitResponse(string response, out int status, out int type, out string value, out string responseOid)
        {
            // Splits the response on CRLF, skips lines starting with @PJL and takes the text after
            // STATUS=, TYPE=, VALUE= and OID=; a later line with the same key overwrites an
            // earlier one.
            try
            {
                Debug("SplitResponse(): STARTED. response is " + response);

                if (Disposed)
                    throw new ObjectDisposedException("TORDAVEXDeviceAccessor");

                Debug("SplitResponse(): STARTED: response is " + response);

                // Values returned when a key is absent: -1 for the numbers and empty strings for
                // the text.
                status = -1;
                type = -1;
                value = "";
                responseOid = "";
                string[] lines = response.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    if (line.StartsWith(@"@PJL")) continue;

                    if (line.StartsWith("STATUS="))
                    {
                        // If the text after STATUS= or TYPE= does not parse, TryParse writes 0, so
                        // the caller sees status 0 rather than -1.
                        int.TryParse(line.Substring("STATUS=".Length), out status);
                    }
                    else if (line.StartsWith("TYPE="))
                    {
                        int.TryParse(line.Substring("TYPE=".Length), out type);
                    }
                    else if (line.StartsWith("VALUE="))
                    {
                        value = line.Substring("VALUE=".Length);
                    }
                    else if (line.StartsWith("OID="))
                    {
                        responseOid = line.Substring("OID=".Length);
                    }
                }

                Debug(string.Format("SplitResponse(): RETURNING: status = {0}, type = {1}, value = [{2}], OID = {3}",
                            status, type, value, responseOid));
            }
            catch (Exception e)
            {
                Debug("SplitResponse(): CAUGHT EXCEPTION", e);
                throw new DeviceAccessorException(adaptor.PrinterName, adaptor.PortName, "Unable to process GET-NEXT command split response", e);
            }
        }

        // The method executes commands from KM
        // Possible exceptions: DeviceAccessorException
        private string ProcessSpecialCommand(string command)
        {
            // Matches the name after "#KM " exactly and case-sensitively; an unknown name raises
            // ArgumentException, which the catch below wraps in DeviceAccessorException like every
            // other failure here.
            try
            {
                Debug("ProcessSpecialCommand(): STARTED. command is " + command);

                if (Disposed)
                    throw new ObjectDisposedException("TORDAVEXDeviceAccessor");

                string subCommand = command.Substring(SPECIAL_COMMAND_MARKER.Length);

                if (subCommand == "STATUS")
                {
                    Debug("ProcessSpecialCommand(): RETURNING STATUS. result is " + adaptor.Status);
                    return adaptor.Status;
                }
                if (subCommand == "PANEL_MESSAGE")
                {
                    Debug("ProcessSpecialCommand(): RETURNING PANEL_MESSAGE. result is " + adaptor.PanelMessage);
                    return adaptor.PanelMessage;
                }
                if (subCommand == "TOTAL_PRINTED_PAGES")
                {
                    Debug("ProcessSpecialCommand(): RETURNING TOTAL_PRINTED_PAGES. result is " + adaptor.TotalPrintedPages);
                    return adaptor.TotalPrintedPages.ToString();
                }
                if (subCommand == "DO_NOTHING")
                {
                    Debug("ProcessSpecialCommand(): RETURNING DO_NOTHING. result is " + command);
                    // Echoes the whole part, prefix included, so "#KM DO_NOTHING" comes back
                    // unchanged.
                    return command;
                }
                if (subCommand == "CLEAR_CACHE")
                {
                    Debug("ProcessSpecialCommand(): CLEAN CACHE");
                    // Returns null after clearing, which ExecuteCommand joins as an empty
                    // response.
                    adaptor.ClearCache();
                    return null;
                }

                Debug("ProcessSpecialCommand(): FAILED. Unknown command.");
                throw new ArgumentException("Unknown command", "command");
            }
            catch(Exception e)
            {
                Debug("ProcessSpecialCommand(): CAUGHT EXCEPTION", e);
                throw new DeviceAccessorException(adaptor.PrinterName, adaptor.PortName, "Unable to process special command", e);
            }
        }


        // The method frees all resources
        public void Dispose()
        {
            Debug("Dispose(): STARTED");

            // A second call only logs and returns, so the adaptor is disposed at most once.
            if (Disposed)
            {
                Debug("Dispose(): Already disposed");
                return;
            }

            adaptor.Dispose();
            // Set only after the adaptor's Dispose returns; if that call throws, the accessor
            // still counts as not disposed.
            Disposed = true;

            Debug("Dispose(): FINISHED");
        }


        private void Debug(string message)
        {
            // Prefixes each message with the adaptor's port name, or with nothing while the
            // constructor has not yet assigned the adaptor.
            Log.Debug(string.Format("DeviceAccessor[{0}]:{1}", (adaptor != null) ? adaptor.PortName : "", message));
        }

        private void Debug(string message, Exception e)
        {
            Log.Debug(string.Format("DeviceAccessor[{0}]:{1}", (adaptor != null) ? adaptor.PortName : "", message), e);
        }

        private void Info(string message)
        {
            Log.Info(string.Format("DeviceAccessor[{0}]:{1}", (adaptor != null) ? adaptor.PortName : "", message));
        }

        /// <summary>
        /// Passes the expiry time straight to the adaptor cache used by the pass-through and
        /// get-next sends.
        /// </summary>
        public void SetCacheExpiration(long milliseconds)
        {
            adaptor.SetCacheExpiration(milliseconds);
        }

        public void InvalidateCache()
        {
            // Same effect as the "#KM CLEAR_CACHE" pseudo-command.
            adaptor.ClearCache();
        }

        public void RefreshCache()
        {
            adaptor.RefreshCache();
        }
    }
}
