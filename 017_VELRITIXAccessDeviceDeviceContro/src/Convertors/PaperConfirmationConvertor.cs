/*
 * Converts cassette paper-setting confirmation entries between device records and UI rows. Vo2Ui
 * turns each CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY into an InputPaperConfirmation holding
 * "On"/"Off" text and the cassette enum name. When the call stack shows a MultiSetFlowController
 * caller, it may also relabel the sixth row. Ui2Vo goes the other way: it maps inserter tray
 * aliases to enum names and drops rows that have no confirmation text. Because Vo2Ui inspects the
 * current stack trace, its output depends on who calls it as well as on the input.
 */
using System;
using System.Collections;
using System.Xml;

using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.InformationManagement.DeviceInformation;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using System.Diagnostics;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class PaperConfirmationConvertor : IPropertyConvertor
    {

        /// <summary>
        /// Property passed to Initialize, kept for the life of the convertor.
        /// </summary>
        private KmwsProperty _aed = null;

        /// <summary>
        /// The XML node list is ignored; only the property is kept.
        /// </summary>
        public void Initialize(List<XmlNode> c, KmwsProperty d)
        {
            _aed = d;
        }

        public object Vo2Ui(object o)
        {
            // Captured at entry so that isMultiSetFlowController can check which methods are on
            // the call stack of this conversion.
            string strStackTrace = (new StackTrace()).ToString();

            if (o == null) return null;

            //Retrieve the appropriate "Paper Confirmation" from the input parameter
            IEnumerable paperConfirmationCollection = (o as IEnumerable);
            if (paperConfirmationCollection == null) return null;

            // The returned rows, built in input order.
            var outputPaperConfirmationList = new List<InputPaperConfirmation>();
            // Cassette enum names in the same order, used only to test which trays are present.
            var confirmationSettingList = new List<string>();
 
            foreach (var paperConfirmation in paperConfirmationCollection)
            {
                InputPaperConfirmation paperSettings = new InputPaperConfirmation();
                // A direct cast, so any element that is not a
                // CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY throws InvalidCastException.
                CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY s = (CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY)paperConfirmation;
                if (s.setting_confirmationSpecified)
                {
                    // Only ON gives "On" and every other value gives "Off"; when the flag is not
                    // specified, the text keeps whatever the new InputPaperConfirmation holds.
                    paperSettings.Paperconfirmation = s.setting_confirmation == ON_OFF_TYPE.ON ? "On" : "Off";
                }

                if (s.cassette_typeSpecified)
                {
                    paperSettings.Cassette = s.cassette_type.ToString();
                }

                outputPaperConfirmationList.Add(paperSettings);
                // Added whether or not cassette_typeSpecified is set, so both lists keep the same
                // length and indexes.
                confirmationSettingList.Add(s.cassette_type.ToString());
            }
            // With both inserter trays present, no CASSETTE_5 and at least six rows, the row at
            // index 5 is relabelled CASSETTE_5 with a blank confirmation.
            if (isMultiSetFlowController(strStackTrace) && (!confirmationSettingList.Contains("CASSETTE_5")) && outputPaperConfirmationList.Count > 5)
            {
                // Example: rows CASSETTE_1 to CASSETTE_4, INSERTER_UPPER_TRAY and
                // INSERTER_LOWER_TRAY give a count of 6 and no CASSETTE_5, so the row at index 5,
                // the lower tray, becomes CASSETTE_5.
                if (confirmationSettingList.Contains("INSERTER_UPPER_TRAY") && confirmationSettingList.Contains("INSERTER_LOWER_TRAY"))
                {
                    outputPaperConfirmationList[5].Cassette = "CASSETTE_5";
                    outputPaperConfirmationList[5].Paperconfirmation = "";
                }
            }
            // An empty input collection gives an empty array, not null.
            return outputPaperConfirmationList.ToArray();
        }

        public object Ui2Vo(object o)
        {
           
            string strStackTrace = (new StackTrace()).ToString();
            if (o == null) return null;

            IEnumerable inputPaperConfirmationCollection = (o as IEnumerable);
            if (inputPaperConfirmationCollection == null) return null;

            var outputPaperConfirmationList = new List<CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY>();
            // The foreach casts each element to InputPaperConfirmation; rows with null or empty
            // Paperconfirmation are skipped entirely, so the output can be shorter than the input.
            foreach (InputPaperConfirmation paperConfirmation in inputPaperConfirmationCollection)
            {
                CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY paperSettings = new CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY();
                if (!string.IsNullOrEmpty(paperConfirmation.Paperconfirmation))
                {
            
                    // Both the UI label and the enum-style name of the first inserter tray are
                    // rewritten on the input object itself, so the caller's row is changed too.
                    if (paperConfirmation.Cassette.Equals("Inserter Tray 1") || paperConfirmation.Cassette.Equals("INSERTER_TRAY_1"))
                    {
                        paperConfirmation.Cassette = "Inserter Upper Tray";
                    }
                    if (paperConfirmation.Cassette.Equals("Inserter Tray 2") || paperConfirmation.Cassette.Equals("INSERTER_TRAY_2"))
                    {
                        paperConfirmation.Cassette = "Inserter Lower Tray";
                    }

                   
                    // Uppercasing and turning spaces into underscores maps "Inserter Upper Tray"
                    // to INSERTER_UPPER_TRAY; a name with no matching CASSETTE_TYPE member makes
                    // Enum.Parse throw.
                    paperSettings.cassette_type = (CASSETTE_TYPE)Enum.Parse(typeof(CASSETTE_TYPE), paperConfirmation.Cassette.ToUpper().Replace(" ", "_"));
                    paperSettings.cassette_typeSpecified = true;

                    // Exactly "On" casts from 1 and any other text casts from 0, mirroring the
                    // "On"/"Off" text Vo2Ui produces.
                    paperSettings.setting_confirmation = (ON_OFF_TYPE)(paperConfirmation.Paperconfirmation == "On" ? 1 : 0);
                    paperSettings.setting_confirmationSpecified = true;
                    outputPaperConfirmationList.Add(paperSettings);

       
                }
                
            }

            return outputPaperConfirmationList.ToArray();

        }

        /// <summary>
        /// True when the given text contains MultiSetFlowController; with a stack trace as input,
        /// this means some frame's type or method name contains that text.
        /// </summary>
        public bool isMultiSetFlowController(string context)
        {
            bool bIsMultiSetFlowController = false;
            if (context.Contains("MultiSetFlowController"))
            {
                bIsMultiSetFlowController = true;
            }
            return bIsMultiSetFlowController;
        }
    }
}
