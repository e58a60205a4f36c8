/*
 * Maps the message-board type strings Normal, Alert and Prohibition to DIGITAL_NOTE_DATA_TYPE and
 * back, through one static table that the static constructor fills; Alert pairs with WARNING. Both
 * directions fall back to the normal value: an unknown string gives NORMAL, and an unmatched enum
 * gives "Normal".
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class MessageBoardTypeConvertor
    {
        public static MessageBoardTypeConvertor Instance
        {
            get { return instance ?? (instance = new MessageBoardTypeConvertor()); }
        }

        public const string Normal = "Normal";
        public const string Alert = "Alert";
        public const string Prohibition = "Prohibition";

        private static readonly Dictionary<string, DIGITAL_NOTE_DATA_TYPE> Sdk = new Dictionary<string, DIGITAL_NOTE_DATA_TYPE>();

        public DIGITAL_NOTE_DATA_TYPE ToEnum(string str)
        {
            var result = DIGITAL_NOTE_DATA_TYPE.NORMAL;
            // The lookup is case-sensitive, so "alert" is not found and yields NORMAL.
            if (Sdk.ContainsKey(str))
            {
                result = Sdk[str];
            }

            return result;
        }

        public string ToString(DIGITAL_NOTE_DATA_TYPE value)
        {
            var result = Normal;

            // Searches the three entries in reverse; each enum value appears once, so the first
            // match is the only one.
            foreach (var key in Sdk.Keys)
            {
                if (Sdk[key].Equals(value))
                {
                    result = key;
                    break;
                }
            }

            return result;
        }

        static MessageBoardTypeConvertor()
        {
            Sdk.Add(Normal, DIGITAL_NOTE_DATA_TYPE.NORMAL);
            Sdk.Add(Alert, DIGITAL_NOTE_DATA_TYPE.WARNING);
            Sdk.Add(Prohibition, DIGITAL_NOTE_DATA_TYPE.PROHIBITION);
        }

        private static MessageBoardTypeConvertor instance;
    }
}
