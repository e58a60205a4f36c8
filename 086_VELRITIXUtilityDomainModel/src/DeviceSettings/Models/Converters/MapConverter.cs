/*
 * Translates a device setting between its client (UI) form, its API form and its stored Mste form
 * by searching a list of MapValue rows. The Mste setting chooses which column of a row stands for
 * the stored form. The UI-to-API and API-to-UI paths take the first row that matches. The
 * UI-to-Mste and Mste-to-UI paths first apply fixed rewrites, some keyed on the PropMapEntry id,
 * before or instead of the table search. Most reverse lookups turn the found row into UI text
 * through GetUIValue with the caller's spType byte, and a lookup with no matching row yields null.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// 맵 컨버터
    /// </summary>
    public class MapConverter : ConverterInfo
    {
        /// <summary>
        /// Set once in the constructor and exposed through DependsOnSpType.
        /// </summary>
        private readonly bool dependsOnSpType;

        private IReadOnlyList<MapValue> mapValues;

        /// <summary>
        /// 값 목록
        /// </summary>
        public IReadOnlyList<MapValue> Values
        {
            get
            {
                return mapValues;
            }
            private set
            {
                mapValues = value;
            }
        }

        /// <summary>
        /// SyncpilotType에 의존하는여부
        /// </summary>
        public override bool DependsOnSpType
        {
            get
            {
                return dependsOnSpType;
            }
        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="values">변환 값 목록</param>
        /// <param name="mste">값 형식</param>
        public MapConverter(IReadOnlyList<MapValue> values, MsteValueType mste = MsteValueType.Ui)
        {
            Values = values;

            Mste = mste;

            // True when at least one row has a non-empty Whens list; an empty list of rows gives
            // false, and a null list makes Any throw here.
            dependsOnSpType = Values.Any((MapValue e) => e.Whens != null && e.Whens.Count > 0);
        }

        /// <summary>
        /// 클라이언트 모델 값을 API 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>API 값</returns>
        public override string UiToApi(string uiValue)
        {
            // Returns the ApiValue of the first row that accepts the UI text, or null when no row
            // does.
            return Values.FirstOrDefault((MapValue e) => e.HasUIValue(uiValue))?.ApiValue;
        }

        /// <summary>
        /// 클라이언트 모델 값을 DeviceSettings.Models 값으로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>DeviceSettings.Models 값</returns>
        public override object UiToMste(object uiValue)
        {
            string uiText = uiValue?.ToString();
            if (uiText != null)
            {
                // The text "all media type", in any letter case, is replaced by "0" before any
                // lookup; MsteToUi reads a stored "0" as "ALL" for marker tables.
                uiText = ((uiText.ToLower() == "all media type") ? "0" : uiText);
            }

            if (Mste == MsteValueType.Ui)
            {
                // In Ui mode the stored form is UI text, so no table lookup happens and
                // ConvertUiValue applies per-property rewrites instead; null input stays null.
                return (uiText == null) ? null : ConvertUiValue(uiText);
            }

            // For the other modes the row is found by UI text, and the mode picks which column is
            // returned; no match gives null.
            MapValue mapValue = Values.FirstOrDefault((MapValue e) => e.HasUIValue(uiText));
            if (mapValue == null)
            {
                return null;
            }

            if (Mste != MsteValueType.Api)
            {
                return mapValue.MsteValue;
            }

            return mapValue.ApiValue;
        }

        /// <summary>
        /// API 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="apiValue">API 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override string ApiToUi(string apiValue, byte spType)
        {
            return Values.FirstOrDefault((MapValue e) => e.ApiValue == apiValue)?.GetUIValue(spType);
        }

        /// <summary>
        /// DeviceSettings.Models 값을 클라이언트 모델 값으로 변환
        /// </summary>
        /// <param name="msteValue">DeviceSettings.Models 값</param>
        /// <param name="spType">Syncpilot Type</param>
        /// <returns>클라이언트 모델 값</returns>
        public override object MsteToUi(object msteValue, byte spType)
        {
            if (msteValue == null)
            {
                return null;
            }

            string msteText = msteValue.ToString();
            // Property 5087 with the exact text "Program" returns the matching row's ApiValue,
            // compared without case, instead of UI text.
            if (PropMapEntry != null && PropMapEntry.Id == 5087 && msteText.Equals("Program"))
            {
                return Values.FirstOrDefault((MapValue e) => e.ApiValue.ToLower() == msteText.ToLower())?.ApiValue;
            }

            // bool.TryParse accepts "true" or "false" in any case, so a stored boolean becomes
            // "On" or "Off" without consulting the rows.
            if (bool.TryParse(msteText, out var isOn))
            {
                if (!isOn)
                {
                    return "Off";
                }

                return "On";
            }

            // If any row accepts one of these UI texts, the table counts as a marker list and the
            // lookup below replaces the Mste-column search; SingleOrDefault throws if more than
            // one row accepts the same marker.
            string[] listMarkers = new string[4] { "Permit", "Job owner only", "Yes", "All Media Type" };
            bool isMarkedList = false;
            for (int i = 0; i < listMarkers.Length; i++)
            {
                if (Values.SingleOrDefault((MapValue e) => e.HasUIValue(listMarkers[i])) != null)
                {
                    isMarkedList = true;
                    break;
                }
            }

            if (isMarkedList)
            {
                // A stored "0" stands for "ALL". The ApiValue match ignores case, while the
                // fallback UIValue match is exact. Example: a stored "0" finds the row whose
                // ApiValue is "all" in any case.
                msteText = ((msteText == "0") ? "ALL" : msteText);
                MapValue mapValue = Values.FirstOrDefault((MapValue e) => e.ApiValue.ToLower() == msteText.ToLower());
                if (mapValue == null)
                {
                    mapValue = Values.FirstOrDefault((MapValue e) => e.UIValue == msteText);
                }

                return mapValue?.GetUIValue(spType);
            }

            // General case: Mste picks the compared column (ApiValue, UIValue or MsteValue), both
            // sides are lowercased, and the first matching row becomes UI text for spType.
            // Example: with Mste set to Api, a stored "ON" matches a row whose ApiValue is "On".
            return Values.FirstOrDefault(delegate (MapValue e)
            {
                string column;
                switch (Mste)
                {
                    case MsteValueType.Api:
                        column = e.ApiValue;
                        break;
                    case MsteValueType.Ui:
                        column = e.UIValue;
                        break;
                    case MsteValueType.Mste:
                        column = e.MsteValue;
                        break;
                    default:
                        // Reached only for a MsteValueType member other than Api, Ui and Mste.
                        throw new InvalidOperationException($"Unexpected mste value type: {Mste}");
                }

                return msteText.ToLower() == column.ToLower();
            })?.GetUIValue(spType);
        }

        /// <summary>
        /// 클라이언트 모델 값을 클라이언트 단말기 모델로 변환
        /// </summary>
        /// <param name="uiValue">클라이언트 모델 값</param>
        /// <returns>클라이언트 단말기 모델 값</returns>
        public string UiToCustomUi(string uiValue)
        {
            // Uses an exact UIValue match; the input comes back unchanged when no row matches or
            // the row's CustomUiValue is null.
            return Values.FirstOrDefault((MapValue e) => e.UIValue == uiValue)?.CustomUiValue ?? uiValue;
        }

        /// <summary>
        /// 클라이언트 값 형식에 대해 UI 특화 변환을 수행합니다.
        /// </summary>
        /// <param name="e">클라이언트 모델 값</param>
        /// <returns>클라이언트 모델 값</returns>
        private string ConvertUiValue(string uiValue)
        {
            // Starts from the input, so properties and texts without a rule pass through
            // unchanged.
            string converted = uiValue;

            // Each branch rewrites UI text for one property id into the stored Ui form;
            // PropMapEntry must be set, as its Id is read directly. For 60041, "Prohibit" becomes
            // "On" and any other text "Off".
            if (PropMapEntry.Id == 60041)
            {
                if (uiValue.Equals("Prohibit"))
                {
                    converted = "On";
                }
                else
                {
                    converted = "Off";
                }
            }
            else if (PropMapEntry.Id == 60191)
            {
                if (uiValue.Equals("Manual creation"))
                {
                    converted = "Manual";
                }
            }
            else if (PropMapEntry.Id == 6131)
            {
                if (uiValue.Equals("Printer output"))
                {
                    // This is the only branch that uses the table: UiToApi gives the matching
                    // row's ApiValue, or null when no row accepts the text.
                    converted = UiToApi(uiValue);
                }
            }
            else if (PropMapEntry.Id == 60125)
            {
                if (uiValue.Equals("Allowed"))
                {
                    converted = "On";
                }
                else
                {
                    converted = "Off";
                }
            }
            else if (PropMapEntry.Id == 60287)
            {
                if (uiValue.Equals("Reject"))
                {
                    converted = "Off";
                }
                else
                {
                    converted = "On";
                }
            }
            else if (PropMapEntry.Id == 60370)
            {
                if (uiValue.Equals("Ignore"))
                {
                    converted = "Off";
                }
                else
                {
                    converted = "On";
                }
            }
            else if (PropMapEntry.Id == 60378)
            {
                if (uiValue.Equals("BIOS + firmware"))
                {
                    converted = "On";
                }
                else
                {
                    converted = "Off";
                }
            }
            else if (PropMapEntry.Id == 60215)
            {
                // Here "On" and "Off" are inputs rather than outputs: they become "Confirm" and
                // "Not confirm", and other text is kept.
                if (uiValue.Equals("On"))
                {
                    converted = "Confirm";
                }
                else if (uiValue.Equals("Off"))
                {
                    converted = "Not confirm";
                }
            }
            else if (PropMapEntry.Id != 6128 && PropMapEntry.Id != 6777)
            {
                // Fallback for every id except 6128 and 6777: "Each page", "Each set" and "No"
                // become "On", "Yes" becomes "Off", and other texts are kept. Example: id 12 with
                // "No" yields "On".
                if (new string[3] { "Each page", "Each set", "No" }.Contains(uiValue))
                {
                    converted = "On";
                }
                else if (new string[1] { "Yes" }.Contains(uiValue))
                {
                    converted = "Off";
                }
            }

            return converted;
        }
    }
}
