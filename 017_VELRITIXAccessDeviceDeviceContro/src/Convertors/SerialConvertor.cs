/*
 * Turns the device's option serial number entries into a Hashtable keyed by a readable option
 * name, with the serial number as the value. The reverse direction passes the UI value through
 * unchanged, and Initialize does nothing, so the converter holds no state between calls.
 */
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    using System.Collections.Generic;
    using System.Xml;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
    using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;


    internal class SerialConvertor : IPropertyConvertor
    {
        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        {
            return;
        }

        public object Vo2Ui(object vo)
        {
            // Anything other than an OPTION_SERIAL_NUMBER_INFORMATION_ENTRY array, including null,
            // gives null.
            if (!(vo is OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[]))
            {
                return null;
            }

            Hashtable serialNumberTable = new Hashtable();
            foreach (OPTION_SERIAL_NUMBER_INFORMATION_ENTRY serialInformationTable in (OPTION_SERIAL_NUMBER_INFORMATION_ENTRY[])vo)
            {
                string device_type = "";
                string serial_number = "";
                // Both branches resolve the name through OptionName, so every device type takes
                // the same path.
                if (serialInformationTable.type == OPTION_DEVICE_TYPE.DOCUMENT_PROCESSOR
                    || serialInformationTable.type == OPTION_DEVICE_TYPE.DOCUMENT_FINISHER)
                {
                    device_type = OptionName(serialInformationTable.type);
                }
                else
                {
                    device_type = OptionName(serialInformationTable.type);
                }

                // The value is the entry's serial_number, or null when it is missing; a null value
                // is stored under its key as is.
                if (serialInformationTable.serial_number != null)
                {
                    if (serialInformationTable.serial_number != null)
                    {
                        serial_number = serialInformationTable.serial_number;
                    }
                    else
                    {
                        serial_number = null;
                    }
                }
                else
                {
                    serial_number = null;
                }
                // Hashtable.Add throws if the key is already present or is null. Two entries share
                // a key when their types share a name, e.g. FEEDER_500_X_2 and
                // FEEDER_500_X_2_OUT_SIDE both give "Feeder 500 X 2". A type not listed in
                // OptionName gives a null key. This method has no catch, so either exception
                // reaches the caller.
                serialNumberTable.Add(device_type, serial_number);

            }
            return serialNumberTable;
        }

        public object Ui2Vo(object ui)
        {
            return ui;
        }

        /// <summary>
        /// Maps an option device type to its display name. The OUT_SIDE feeder variants reuse the
        /// names of their counterparts, and unlisted types return null.
        /// </summary>
        private string OptionName(OPTION_DEVICE_TYPE device_type)
        {
            switch (device_type)
            {
                case OPTION_DEVICE_TYPE.DOCUMENT_PROCESSOR:
                    return "Document Processor";
                case OPTION_DEVICE_TYPE.DOCUMENT_FINISHER:
                    return "Document Finisher";
                case OPTION_DEVICE_TYPE.BOOKLET:
                    return "Booklet";
                case OPTION_DEVICE_TYPE.SMT:
                    return "SMT";
                case OPTION_DEVICE_TYPE.FEEDER_1500_X_2:
                    return "Feeder 1500 X 2";
                case OPTION_DEVICE_TYPE.FEEDER_3000:
                    return "Feeder 3000";
                case OPTION_DEVICE_TYPE.FEEDER_500_X_2:
                    return "Feeder 500 X 2";
                case OPTION_DEVICE_TYPE.FEEDER_500:
                    return "Feeder 500";
                case OPTION_DEVICE_TYPE.FEEDER_2000:
                    return "Feeder 2000";
                case OPTION_DEVICE_TYPE.FEEDER_500_X_2_OUT_SIDE:
                    return "Feeder 500 X 2";
                case OPTION_DEVICE_TYPE.FEEDER_1500_X_2_OUT_SIDE:
                    return "Feeder 1500 X 2";
                case OPTION_DEVICE_TYPE.INSERTER:
                    return "Inserter";
                case OPTION_DEVICE_TYPE.Z_FOLD_UNIT:
                    return "Z fold unit";
                default:
                    return null;
            }
        }
    }

}
