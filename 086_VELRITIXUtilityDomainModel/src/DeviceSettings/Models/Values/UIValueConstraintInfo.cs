using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// One selectable value of a setting with the constraints that show, select or hide it.
    /// </summary>
    [DataContract(Name = "uiValueConstraintInfo")]
    public class UIValueConstraintInfo
    {
        public UIValueConstraintInfo()
        {
        }

        public UIValueConstraintInfo(string value, object visible, object selected, string ui, object hiddenValue)
        {
            Value = value;
            Visible = visible;
            Selected = selected;
            Ui = ui;
            HiddenValue = hiddenValue;
        }

        /// <summary>
        /// The value as the device knows it.
        /// </summary>
        [DataMember(Name = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Condition (or flag) under which the value is shown; null when there is none.
        /// </summary>
        [DataMember(Name = "visible")]
        public object Visible { get; set; }

        /// <summary>
        /// Condition (or flag) under which the value is selected; null when there is none.
        /// </summary>
        [DataMember(Name = "selected")]
        public object Selected { get; set; }

        /// <summary>
        /// The text shown for the value on the screen.
        /// </summary>
        [DataMember(Name = "ui")]
        public string Ui { get; set; }

        /// <summary>
        /// Condition (or flag) under which the value is hidden; null when there is none.
        /// </summary>
        [DataMember(Name = "hidden")]
        public object HiddenValue { get; set; }
    }
}
