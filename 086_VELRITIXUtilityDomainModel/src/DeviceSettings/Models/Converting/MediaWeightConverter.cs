using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting
{
    /// <summary>
    /// Maps media weight names to device integers. The integer range depends on the logic type,
    /// chosen from how many weights the device supports.
    /// </summary>
    public class MediaWeightConverter : ConverterInfo
    {
        private readonly Lazy<ILogger<LatitudeLongitudeConverter>> _logger = IoC.Instance().GetLazy<ILogger<LatitudeLongitudeConverter>>();

        private Dictionary<int, string> _dictFenvevoToStr = new Dictionary<int, string>();
        private Dictionary<string, int> _dictStrToFenvevo1 = new Dictionary<string, int>();
        private Dictionary<string, int> _dictStrToFenvevo2 = new Dictionary<string, int>();
        private Dictionary<string, int> _dictStrToFenvevo3 = new Dictionary<string, int>();
        private Dictionary<string, int> _dictStrToFenvevo4 = new Dictionary<string, int>();
        /// <summary>
        /// Normal FENVEVO ID 305 line 121 should have one when for `LS1128MFP/LS1138MFP`
        /// LS1128MFP/LS1138MFP FENVEVO ID 63500 line 25 has none when
        /// </summary>
        private bool _isLS1128MFPWithoutHeavy;

        private int _logicType;
        public int GLogicType { get => _logicType; set => _logicType = value; }

        public MediaWeightConverter()
        {
            // Device values 0-3, 10-17 and 20-29 each name a weight. Reverse lookups go through
            // the name, so a device value from one range can be moved into the range of the
            // current logic type.
            _dictFenvevoToStr.Add(0, "Light");
            _dictFenvevoToStr.Add(1, "Normal 1");
            _dictFenvevoToStr.Add(2, "Heavy 1");
            _dictFenvevoToStr.Add(3, "Extra Heavy");

            _dictFenvevoToStr.Add(10, "Light");
            _dictFenvevoToStr.Add(11, "Normal 1");
            _dictFenvevoToStr.Add(12, "Normal 2"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(13, "Normal 3"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(14, "Heavy 1");
            _dictFenvevoToStr.Add(15, "Heavy 2"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(16, "Heavy 3"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(17, "Extra Heavy");

            _dictFenvevoToStr.Add(20, "Light");
            _dictFenvevoToStr.Add(21, "Normal 1");
            _dictFenvevoToStr.Add(22, "Normal 2"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(23, "Normal 3"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(24, "Heavy 1");
            _dictFenvevoToStr.Add(25, "Heavy 2"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(26, "Heavy 3"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(27, "Heavy 4"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(28, "Heavy 5"); // in FENVEVO ID 305 Valid=false. valid when supported
            _dictFenvevoToStr.Add(29, "Extra Heavy");


            _dictStrToFenvevo1.Add("Light", 0);
            _dictStrToFenvevo1.Add("Normal 1", 1);
            _dictStrToFenvevo1.Add("Heavy 1", 2);
            _dictStrToFenvevo1.Add("Extra Heavy", 3);
            

            _dictStrToFenvevo2.Add("Light", 10);
            _dictStrToFenvevo2.Add("Normal 1", 11);
            _dictStrToFenvevo2.Add("Normal 2", 12);
            _dictStrToFenvevo2.Add("Normal 3", 13);
            _dictStrToFenvevo2.Add("Heavy 1", 14);
            _dictStrToFenvevo2.Add("Heavy 2", 15);
            _dictStrToFenvevo2.Add("Heavy 3", 16);
            _dictStrToFenvevo2.Add("Extra Heavy", 17);

            _dictStrToFenvevo3.Add("Light", 20);
            _dictStrToFenvevo3.Add("Normal 1", 21);
            _dictStrToFenvevo3.Add("Normal 2", 22);
            _dictStrToFenvevo3.Add("Normal 3", 23);
            _dictStrToFenvevo3.Add("Heavy 1", 24);
            _dictStrToFenvevo3.Add("Heavy 2", 25);
            _dictStrToFenvevo3.Add("Heavy 3", 26);
            _dictStrToFenvevo3.Add("Heavy 4", 27);
            _dictStrToFenvevo3.Add("Heavy 5", 28);
            _dictStrToFenvevo3.Add("Extra Heavy", 29);

            // Table 4 uses the table 2 numbers without Extra Heavy. Table 4 is used for
            // seven-weight lists that lack Extra Heavy.
            _dictStrToFenvevo4.Add("Light", 10);
            _dictStrToFenvevo4.Add("Normal 1", 11);
            _dictStrToFenvevo4.Add("Normal 2", 12);
            _dictStrToFenvevo4.Add("Normal 3", 13);
            _dictStrToFenvevo4.Add("Heavy 1", 14);
            _dictStrToFenvevo4.Add("Heavy 2", 15);
            _dictStrToFenvevo4.Add("Heavy 3", 16);
        }

        /// <summary>
        /// Converts the UI string to integer value.
        /// </summary>
        /// <param name="uiValue"></param>
        /// <returns></returns>
        public override object UiToMste(object uiValue)
        {
            // Returns -1 when the logic type is not 1 to 4, for example 0 before GetLogicType is
            // called or 6. An unknown name under a valid logic type throws KeyNotFoundException
            // instead.
            var weight = GetMediaWeight(uiValue?.ToString());
            if (weight == -1)
            {
                _logger.Value.LogError("MediaWeightConverter.UiToMste cannot parse uiValue {0}", uiValue);
                return null;
            }
            return weight;
        }

        /// <summary>
        /// Converts the integer value in 'Data' tag to value that is used for UI to display
        /// </summary>
        /// <param name="msteValue"></param>
        /// <param name="spType"></param>
        /// <returns></returns>
        public override object? MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
                return null;

            if (!int.TryParse(msteValue.ToString(), out var msteint))
            {
                _logger.Value.LogError("MediaWeightConverter.MsteToUi cannot parse msteValue {0}", msteValue);
                return null;
            }

            // The device value goes name then current-table number then name. Example: with logic
            // type 2, value 24 gives "Heavy 1", then 14, then "Heavy 1".
            return WeightValToMste(msteint);
        }

        /// <summary>
        /// Assigns media weight logic base on supported parameter.
        /// Update the news MediaWeight parameters if needed
        /// </summary>
        /// <param name="mediaWeightParams"></param>
        public void GetLogicType(List<string>? mediaWeightParams)
        {
            // A null list leaves the logic type unchanged. Counts 5, 6, 9 and other counts also
            // leave it unchanged, so an earlier value stays in effect.
            if (mediaWeightParams == null)
                return;
            switch (mediaWeightParams.Count)
            {
                case 4:
                    // Four weights including Heavy 1 select logic type 6. No lookup table handles
                    // 6, so conversions then yield -1 or null.
                    if (mediaWeightParams.Contains("Heavy 1"))
                        _logicType = 6;
                    else
                        _logicType = 1; //  Siena without fax. Tiptron
                    break;
                case 5:
                case 6:
                case 9:
                    //No possibilities to change it.
                    break;
                case 7:
                    // Seven weights with Extra Heavy use table 2, which includes Extra Heavy.
                    // Without it they use table 4. The flag is never reset, so a later call keeps
                    // it set.
                    if (mediaWeightParams.Contains("Extra Heavy"))
                        _isLS1128MFPWithoutHeavy = true;
                    _logicType = 4;
                    break;
                case 8:
                    _logicType = 2;
                    break;
                case 10:
                    _logicType = 3;
                    break;
            }
        }
        private int GetMediaWeight(int fenvevoValue)
        {
            // Throws KeyNotFoundException for a device value not listed in the name table.
            var weightName = _dictFenvevoToStr[fenvevoValue];
            return GetMediaWeight(weightName);
        }
        private int GetMediaWeight(string weightName)
        {
            var fenvevo = -1;
            switch (_logicType)
            {
                case 1: fenvevo = _dictStrToFenvevo1[weightName]; break;
                case 2: fenvevo = _dictStrToFenvevo2[weightName]; break;
                case 3: fenvevo = _dictStrToFenvevo3[weightName]; break;
                case 4: 
                    if (_isLS1128MFPWithoutHeavy)
                        fenvevo = _dictStrToFenvevo2[weightName];
                    else
                        fenvevo = _dictStrToFenvevo4[weightName]; 
                    break;
            }
            return fenvevo;
        }

        private string WeightValToMste(int fenvevoValue)
        {
            try
            {
                // A -1 from GetMediaWeight, or any lookup miss, ends in the catch and returns
                // null.
                return _dictFenvevoToStr[GetMediaWeight(fenvevoValue)];
            }
            catch (Exception ex)
            {
                _logger.Value.LogError("MediaWeightConverter.WeightValToMste nothing in dictFenvevoToStr dictionary. Exception: {0}", ex);
                return null;
            }
        }
    }
}
