/*
 * Maps each HomeMenuMainFunctionalityAreaItemType value to a fixed display label and back. One
 * shared instance, created on the first GetInstance call, holds a dictionary that the private
 * constructor fills. Vo2Ui looks the enum up directly. Ui2Vo scans the labels for a match.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class FunctionButtonTypeConvertor
    {
        /// <summary>
        /// Shared instance; it stays null until GetInstance first runs.
        /// </summary>
        private static FunctionButtonTypeConvertor instance;
        /// <summary>
        /// Enum-to-label table. All labels are distinct, so the reverse scan in Ui2Vo can match at
        /// most one key.
        /// </summary>
        private readonly Dictionary<HomeMenuMainFunctionalityAreaItemType, string> keyValues = new Dictionary<HomeMenuMainFunctionalityAreaItemType, string>();

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each enum value may be added only once here.
        /// </summary>
        private FunctionButtonTypeConvertor()
        {
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.COPY, "Copy");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.SEND, "Send");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FAX, "FAX");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX, "Custom box");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.JOB_BOX, "Job box");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.REMOVABLE_MEMORY, "USB drive");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FAX_BOX, "FAX box");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.PROGRAM, "Panel program name");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.APPLICATION, "Application name");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.INTERNET, "Internet browser");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FIERY, "Printing system");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.PULL_PRINT, "My print");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_EMAIL, "Send to me (Email)");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_SMB, "Send to me (Folder)");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_EMAIL, "Send to me from Box (Email)");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_SMB, "Send to me from Box (Folder)");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX, "Polling box");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.WIZARD, "Panel workflow");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FAX_SERVER, "FAX server");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.FAX_CONFIRMATION_BOX, "Fax memory RX box");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.UNIVERSAL_PRINT, "Universal print");
            this.keyValues.Add(HomeMenuMainFunctionalityAreaItemType.CLOUDLINK, "Cloud access");
        }

        public static FunctionButtonTypeConvertor GetInstance()
        {
            // The ?? assigns only while instance is null, so every later call returns the same
            // object.
            return instance ?? (instance = new FunctionButtonTypeConvertor());
        }

        /// <summary>
        /// Returns null rather than throwing for an enum value that the constructor did not add.
        /// </summary>
        public string Vo2Ui(HomeMenuMainFunctionalityAreaItemType data)
        {
            string returnValue = null;
            if (this.keyValues.ContainsKey(data))
            {
                returnValue = this.keyValues[data];
            }

            return returnValue;
        }

        /// <summary>
        /// Scans the labels in a linear pass. string.Compare with no options is case-sensitive, so
        /// "copy" does not match "Copy", and a null value compares as unequal to every label.
        /// </summary>
        public HomeMenuMainFunctionalityAreaItemType Ui2Vo(string value)
        {
            // This is the fallback when no label matches. An unknown or null label therefore
            // yields COPY, the same result as a real "Copy" match.
            var returnValue = HomeMenuMainFunctionalityAreaItemType.COPY;
            foreach (var key in this.keyValues.Keys)
            {
                if (string.Compare(this.keyValues[key], value) == 0)
                {
                    returnValue = key;
                    break;
                }
            }

            return returnValue;
        }
    }
}
