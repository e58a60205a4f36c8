/*
 * Produces a one-line device status text from three SNMP GetNext reads: the printer's detected
 * error bits, the printer status and the device status. GetStatus collects the three numbers, and
 * GetStatusString turns them into a single label. Error bits take priority over device-down, which
 * in turn takes priority over printing. Any exception, including the timeout exception from the
 * base reads, yields "Not Connected".
 */
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.OptionalFunctionsController.Snmp
{
    /// <summary>  </summary>
    internal sealed class DeviceStatusOp : BaseOperator
    {
        // hrDeviceStatus: down
        private const Int32 DEVICE_STATUS_DOWN = 5;

        // hrPrinterStatus: printing
        private const SByte PRINTER_STATUS_PRINTING = 4;

        /// <summary> Constructor accesor </summary>
        public DeviceStatusOp(Dictionary<String, String> mibDictionary)
            :base(mibDictionary)
        {
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public String GetStatus()
        {
            // Returned when any of the reads throws, such as on a timeout or a missing
            // mibDictionary key.
            String _devicestatus = "Not Connected";

            try
            {
                Int32 detectedErrorState  = SendGetNextIntMessageHEX(PRINTER_DETECTED_ERROR_STATE);
                Int32 printerStatus       = SendGetNextIntMessage(PRINTER_STATUS);
                Int32 deviceStatus        = SendGetNextIntMessage(DEVICE_STATUS);

                // The printer status is narrowed to SByte, and -1 for no value stays -1.
                _devicestatus = GetStatusString(detectedErrorState, (SByte)printerStatus, deviceStatus);
            }
            catch (Exception)
            {
                return _devicestatus;
            }
            return _devicestatus;
        }

        static String GetStatusString(Int32 detectedErrorState, SByte printerStatus, Int32 deviceStatus)
        {
            String status;

            // -1 means the error-state read gave no value, and 0 means no bits are set; both fall
            // through to the later checks.
            if ((detectedErrorState != -1) 
             && (detectedErrorState != 0))
            {
                // Alert
                if ((detectedErrorState &  4) > 0)
                {
                    // Bits are tested in a fixed order and the first set bit wins: 36, which has
                    // bits 4 and 32, gives "Paper Jam" rather than "Low Toner".
                    status = "Paper Jam";
                }
                else if ((detectedErrorState &  8) > 0)
                {
                    status = "Cover Open";
                }
                else if ((detectedErrorState & 16) > 0)
                {
                    status = "Add Toner";
                }
                else if ((detectedErrorState & 64) > 0)
                {
                    status = "Add Paper";
                }
                else if ((detectedErrorState & 1)  > 0)
                {
                    status = "Needs Attention";
                }
                else if ((detectedErrorState & 32) > 0)
                {
                    status = "Low Toner";
                }
                else if ((detectedErrorState &128) > 0)
                {
                    status = "Low Paper";
                }
                else if ((detectedErrorState & 2) > 0)
                {
                    status = "Offline";
                }
                else
                {
                    // Reached when only bits above 128 are set, for example 256.
                    status = "Needs Attention";
                }
            }
            else if (deviceStatus == DEVICE_STATUS_DOWN)
            {
                status = "Needs Attention";
            }
            else if (printerStatus == PRINTER_STATUS_PRINTING)
            {
                status = "Printing";
            }
            else
            {
                // This is also the result when every read came back with an error status, since
                // all three values are then -1.
                status = "Ready";
            }

            return status;
        }

    }
}
