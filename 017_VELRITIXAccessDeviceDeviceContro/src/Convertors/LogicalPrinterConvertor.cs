/*
 * Maps logical printer settings between the device's LOGICAL_PRINTER_ENTRY values and the
 * LogicalPrinter objects shown in the UI. The start-of-job and end-of-job strings are copied as
 * they are, while the bidirectional mode and port are translated. Those two optional values travel
 * with a paired Specified flag: Vo2Ui reads a value only when its flag is set, and Ui2Vo sets the
 * flag only when the UI text is non-empty. Neither direction catches exceptions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class LogicalPrinterConvertor : IPropertyConvertor
    {
        #region IPropertyConvertor Members

        /// <summary>
        /// Nothing is read from the nodes or the property; neither conversion needs setup.
        /// </summary>
        public void Initialize(List<XmlNode> xmlNodes, KmwsDeviceController.KmwsProperty torlelinProperty)
        {
        }

        public object Vo2Ui(object valueObject)
        {
            if (valueObject == null)
            {
                return null;
            }

            // Any enumerable is accepted, but each element is cast to LOGICAL_PRINTER_ENTRY as the
            // loop runs.
            IEnumerable logicalPrinterEntry = valueObject as IEnumerable;
            if (logicalPrinterEntry == null)
            {
                return null;
            }

            List<LogicalPrinter> logicalPrinters = new List<LogicalPrinter>();
            foreach (LOGICAL_PRINTER_ENTRY entry in logicalPrinterEntry)
            {
                LogicalPrinter logicalPrinter = new LogicalPrinter();
                // Without its Specified flag, a value is not copied, and the UI property keeps the
                // default of a new LogicalPrinter.
                if (entry.bi_directional_printing_modeSpecified)
                    logicalPrinter.BidirectionalPrinting = (entry.bi_directional_printing_mode == ON_OFF_TYPE.ON) ? "On" : "Off";
                logicalPrinter.EndJobString = entry.end_of_job_string;
                if (entry.port_numberSpecified)
                    logicalPrinter.Port = entry.port_number.ToString();
                logicalPrinter.StartJobString = entry.start_of_job_string;
                logicalPrinters.Add(logicalPrinter);
            }
            // Unlike the filter convertors, this returns an array of LogicalPrinter.
            return logicalPrinters.ToArray();
        }

        public object Ui2Vo(object uiObject)
        {
            if (uiObject == null)
            {
                return null;
            }

            // Any enumerable is accepted, and each element is cast to LogicalPrinter as the loop
            // runs.
            IEnumerable logicalPrinter = uiObject as IEnumerable;
            if (logicalPrinter == null)
            {
                return null;
            }

            List<LOGICAL_PRINTER_ENTRY> logicalPrinterEntries = new List<LOGICAL_PRINTER_ENTRY>();
            foreach (LogicalPrinter entry in logicalPrinter)
            {
                LOGICAL_PRINTER_ENTRY logicalPrinterEntry = new LOGICAL_PRINTER_ENTRY();
                if(!string.IsNullOrEmpty(entry.BidirectionalPrinting))
                {
                    // Only the exact, case-sensitive text "On" maps to ON; any other non-empty
                    // text, such as "on", maps to OFF.
                    logicalPrinterEntry.bi_directional_printing_mode = (entry.BidirectionalPrinting == "On") ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    logicalPrinterEntry.bi_directional_printing_modeSpecified = true;
                }
                logicalPrinterEntry.end_of_job_string = entry.EndJobString;
                if(!string.IsNullOrEmpty(entry.Port))
                {
                    // Port must be integer text. int.Parse throws on anything else, and the
                    // exception leaves this method.
                    logicalPrinterEntry.port_number = int.Parse(entry.Port);
                    logicalPrinterEntry.port_numberSpecified = true;
                }
                logicalPrinterEntry.start_of_job_string = entry.StartJobString;
                logicalPrinterEntries.Add(logicalPrinterEntry);
            }
            return logicalPrinterEntries.ToArray();
        }

        #endregion
    }
}
