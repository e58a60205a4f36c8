/*
 * Serves as the launcher entry point for the template editor. With no arguments it runs the main
 * window. Otherwise it passes the first three values of the "params" entry to
 * Utilites.ModifyTemplateFile. WizardParameters holds a device index, device id, device group and
 * file-type flag, and does no checks on the values set.
 */
using MSTE.MultisetTemplateEditor;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MSTE.MultisetTemplateEditorUtilites {
    public class WizardParameters {
        private int    selectedTargetDeviceIndex;
        private string selectedDeviceId;

        /// <summary>
        /// the selected device group
        /// </summary>
        private string selectedDeviceGroup;

        private bool isCorrectFileType;
        public string SelectedDeviceGroup { get => selectedDeviceGroup; set => selectedDeviceGroup = value; }

        public string SelectedDeviceId { get => selectedDeviceId; set => selectedDeviceId = value; }

        public int SelectedTargetDeviceIndex { get => selectedTargetDeviceIndex; set => selectedTargetDeviceIndex = value; }

        public bool IsCorrectFileType { get => isCorrectFileType; set => isCorrectFileType = value; }
    }
    class MsteLauncher : IMsteLauncher {
        // ------------------------------------------------------------------------------------------------------
        // CONSTRUCTION
        // ------------------------------------------------------------------------------------------------------
        public MsteLauncher() {
        }

        // ------------------------------------------------------------------------------------------------------
        // IMsteLauncher
        // ------------------------------------------------------------------------------------------------------
        public string Name { get => name; set => name = value; }

        public string TranslatedName => null;

        /// <summary>
        /// Accepts every address, and ValidateParam below accepts every argument set, since they
        /// return true and null unconditionally.
        /// </summary>
        public bool Supported(string address) {
            return true;
        }

        public string ValidateParam(Dictionary<string, string[]> args) {
            return null;
        }

        public string Launch(Dictionary<string, string[]> args) {
            try {
                // An empty dictionary selects the interactive path, where Application.Run blocks
                // until MainForm.Instance closes.
                if ( args.Count == 0 ) {            
                    // create MSTE main UI
                    Application.Run(MainForm.Instance);
                }
                else {
                    // Expects "params" to hold at least three items in the order file, template,
                    // feature. A missing key or shorter array throws, and the catch below discards
                    // the exception, so nothing is modified.
                    string templateFile = args["params"][0];
                    string template     = args["params"][1];
                    string feature      = args["params"][2];

                    Utilites.ModifyTemplateFile(templateFile, template, feature);
                }
            }
            catch ( Exception ) {
            }
            // Returns null on both paths and after any caught exception.
            return null;
        }

        // ------------------------------------------------------------------------------------------------------
        // PRIVATE
        // ------------------------------------------------------------------------------------------------------
        private String name = "MultisetTemplateEditor";
    }
}
