/*
 * Maps fax paper output settings between a positional device array and a UI dictionary keyed by
 * two port ids. MsteToUi places array elements under the port keys. UiToMste rebuilds the array
 * from the UI dictionary, filling untouched slots from the current device array held in
 * DevicePropValues. Both directions depend on the port flags from SetFaxPortStatus, which default
 * to false, so the flags and DevicePropValues must be set before converting for the results to
 * match the device. When both ports are present, array index 0 is port 1 and index 1 is port 2.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Log;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Converters
{
    /// <summary>
    /// Converts Fax Output Paper settings from MSTE format to UI format and back.
    /// </summary>
    public class FaxPaperOutputSettingsConverter : ConverterInfo
    {
        private static readonly ILogger<FaxPaperOutputSettingsConverter> logger = Logger.Create<FaxPaperOutputSettingsConverter>();

        /// <summary>
        /// Checks if Fax port 1 is enabled
        /// </summary>
        private bool isFaxPort1Enabled = false;

        /// <summary>
        /// Checks if Fax port 2 is enabled
        /// </summary>
        private bool isFaxPort2Enabled = false;

        /// <summary>
        /// Key value for Fax port 1 Paper output value
        /// </summary>
        private const int FaxPort1PaperOutputId = 617201;

        /// <summary>
        /// Key value for Fax port 2 Paper output value
        /// </summary>
        private const int FaxPort2PaperOutputId = 617202;

        /// <summary>
        /// StepBits value for Paper Output List property
        /// </summary>
        private const int StepBits = 2;

        /// <summary>
        /// Should be set from VELRITIX 
        /// </summary>        
        public object DevicePropValues;      

        /// <summary>
        /// Set active and passive fax port status
        /// </summary>
        public void SetFaxPortStatus(bool isFaxPort1Enabled, bool isFaxPort2Enabled)
        {
            // The flags are kept for later calls: they decide which key a lone array element gets
            // in MsteToUi and where null placeholders go in UiToMste.
            this.isFaxPort1Enabled = isFaxPort1Enabled;
            this.isFaxPort2Enabled = isFaxPort2Enabled;
        }

        /// <summary>
        /// Converting MSTE fax paper output settings Cordn to UI DataitemCollection 
        /// </summary>      
        public override object MsteToUi(object msteValue, byte spType)
        {
            // Anything other than an ArrayList, including null, is logged and yields null rather
            // than an empty dictionary.
            if (!(msteValue is ArrayList faxOutputPaperArry))
            {
                logger.LogWarning("MsteToUi(): Received value is not an array of Fax Paper Output Settings elements");
                return null;
            }
            return FaxOutputPaperSettingsToDeviceSettings(faxOutputPaperArry);
            
        }

        /// <summary>
        /// Converting UI DataitemCollection to MSTE format fax paper output settings Cordn
        /// </summary>
        public override object UiToMste(object uiValue)
        {
            // The UI value is parsed as JSON into a dictionary keyed by the port paper output ids.
            var devicePropValues = JsonConvert.DeserializeObject<DeviceSettingsValues>(uiValue != null ? uiValue.ToString() : null);

            var devicePropVal = (ArrayList)DevicePropValues;
            var faxOutputPaperArry = new ArrayList();

            // Case 1: the device currently reports exactly one element. Null placeholders go
            // before the values when port 2 is enabled and after them when port 1 is enabled, so
            // with only port 1 enabled {617201: "Tray"} gives ["Tray", null].
            if (devicePropVal != null && devicePropVal.Count < 2 && devicePropVal.Count > 0)
            {
                if (isFaxPort2Enabled)
                    faxOutputPaperArry.Add(null);

                foreach (var pair in devicePropValues)
                {
                    // Empty strings add nothing, so the output array can be shorter than the
                    // number of UI entries.
                    if (pair.Value.ToString() != "")
                        faxOutputPaperArry.Add(pair.Value.ToString());
                }

                if (isFaxPort1Enabled)
                    faxOutputPaperArry.Add(null);
            }

            else if (devicePropValues.Count < 2 && devicePropValues.Count > 0)
            {
                // Case 2: the UI sends a single port. That port's slot takes the new value, and
                // the other slot keeps the device's current element, or null when the device array
                // is too short. For example, device ["X", "Y"] with UI {617202: "Z"} gives ["X",
                // "Z"].
                var kvPair = new KeyValuePair<int, object>();

                if (devicePropValues.ContainsKey(FaxPort1PaperOutputId))
                {
                    kvPair = devicePropValues.Where(x => x.Key == FaxPort1PaperOutputId).First();
                    if (kvPair.Value.ToString() != "")
                        faxOutputPaperArry.Add(kvPair.Value.ToString());


                    // Index 1 of the device array is the port 2 slot and is copied unchanged.
                    if (devicePropVal != null && devicePropVal.Count > 1)
                        faxOutputPaperArry.Add(devicePropVal[1]);
                    else
                        faxOutputPaperArry.Add(null);
                }
                else
                {
                    // Without the port 1 key, the single entry is taken to be port 2, so the
                    // current port 1 element is placed at index 0 first.
                    if (devicePropVal != null && devicePropVal.Count > 0)
                        faxOutputPaperArry.Add(devicePropVal[0]);
                    else
                        faxOutputPaperArry.Add(null);

                    kvPair = devicePropValues.Where(x => x.Key == FaxPort2PaperOutputId).First();
                    if (kvPair.Value.ToString() != "")
                        faxOutputPaperArry.Add(kvPair.Value.ToString());
                }                
            }

            else
            {
                // Case 3: several UI entries, with a device array that is null or longer than one;
                // values are appended in the dictionary's enumeration order.
                foreach (var pair in devicePropValues)
                {                    
                    if (pair.Value.ToString() != "")
                        faxOutputPaperArry.Add(pair.Value.ToString());
                }
            }

            return faxOutputPaperArry;
        }

        /// <summary>
        /// Builds the UI dictionary from the device array, skipping null elements. A one-element
        /// array goes to port 1's key when port 1 is enabled, otherwise to port 2's key. In longer
        /// arrays, index 0 is port 1 and the first non-null element after it is port 2, so ["A",
        /// null, "B", "C"] gives port 1 "A" and port 2 "B", and "C" is dropped.
        /// </summary>
        private DeviceSettingsValues FaxOutputPaperSettingsToDeviceSettings(ArrayList faxOutputPaperArry)
        {
            if (faxOutputPaperArry == null)
            {
                logger.LogWarning("FaxOutputPaperSettingsToDeviceSettings(): Received empty fax paper output settings");
                return null;
            }

            var dataDeviceSettings = new DeviceSettingsValues();

            for (int i = 0; i < faxOutputPaperArry.Count; i++)
            {
                if(faxOutputPaperArry[i] != null)
                {
                    if (faxOutputPaperArry.Count < 2 && faxOutputPaperArry.Count > 0)
                    {
                        if (isFaxPort1Enabled)
                            dataDeviceSettings.Add(FaxPort1PaperOutputId, faxOutputPaperArry[i]);
                        else
                            dataDeviceSettings.Add(FaxPort2PaperOutputId, faxOutputPaperArry[i]);                        
                    }
                    else
                    {
                        if (i == 0)
                            dataDeviceSettings.Add(FaxPort1PaperOutputId, faxOutputPaperArry[i]);
                        else
                        {
                            if (!dataDeviceSettings.ContainsKey(FaxPort2PaperOutputId))
                                dataDeviceSettings.Add(FaxPort2PaperOutputId, faxOutputPaperArry[i]);
                        }
                    }
                }
            }

            return dataDeviceSettings;
        }       

    }
}
