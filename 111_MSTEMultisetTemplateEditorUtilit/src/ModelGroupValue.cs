/*
 * Defines DeviceGroupsValue and ModelGroupSourceItem. A DeviceGroupsValue is one selectable device
 * group, with a short display text, a native model name as its value and the full device text.
 * ModelGroupSourceItem hands a list of them to a bound control. Equality and hashing use the
 * display, value and device text, which lets FillModelGroups tell entries apart while merging.
 */
namespace MSTE.MultisetTemplateEditorUtilites
{
    using System.Collections.Generic;
    public class DeviceGroupsValue
    {
        public const string DisplayProperty = "Display";
        public const string ValueProperty = "Value";

        private string display;
        private string allDevice;
        private string value;
        private List<string> allDeviceList;

        /// <summary>
        /// Splits display on commas. The display text keeps the first three trimmed names and gets
        /// "..." once three are taken, even when there are exactly three. The device text holds all
        /// names, with a line break after every third. For example, "A,B,C,D" gives "A, B, C..."
        /// and "A, B, C, " followed by a newline and "D". A null display throws.
        /// </summary>
        public DeviceGroupsValue(string display, string value)
        {
            allDeviceList = new List<string>();
            this.value = value;

            string[] splitArray = display.Split(new char[] { ',' });
            this.allDevice = string.Empty;
            allDeviceList = new List<string>();
            int counter = 0;
            foreach (string device in splitArray)
            {
                if (counter == 3)
                    break;
                this.display = this.display + device.Trim() + ", ";
                allDeviceList.Add(device.Trim());
                counter++;
            }
            this.display = this.display.Remove(this.display.Length - 2); // remove ending ","
            if (counter == 3)
                this.display += "...";
            counter = 0;
            // The first loop covers only three names, so the list is rebuilt over all of them.
            allDeviceList.Clear();
            foreach (string device in splitArray)
            {
                if (counter == 3)
                {
                    this.allDevice += System.Environment.NewLine;
                    counter = 0;
                }
                this.allDevice = this.allDevice + device.Trim() + ", ";
                allDeviceList.Add(device.Trim());
                counter++;
            }
            this.allDevice = this.allDevice.Remove(this.allDevice.Length - 2); // remove ending ","
        }

        /// <summary>
        /// Takes all three texts as given and leaves AllDevicesList null.
        /// </summary>
        public DeviceGroupsValue(string display, string value, string allDevice)
        {
            this.value = value;
            this.display = display;
            this.allDevice = allDevice;
        }

        public string Display
        {
            get { return this.display; }
        }

        public string Value
        {
            get { return this.value; }
        }

        public string AllDevices
        {
            get { return this.allDevice; }
        }

        public List<string> AllDevicesList
        {
            get { return this.allDeviceList; }
            set { this.allDeviceList = value; }
        }

        /// <summary>
        /// Combines the same three fields that Equals compares, using 31 as the multiplier, so
        /// equal objects hash equally. AllDevicesList is ignored by both methods.
        /// </summary>
        public override int GetHashCode()
        {
            int prime = 31;
            int result = 1;
            result = prime * result + ((allDevice == null) ? 0 : allDevice.GetHashCode());
            result = prime * result + ((display == null) ? 0 : display.GetHashCode());
            result = prime * result + ((value == null) ? 0 : value.GetHashCode());
            return result;
        }

        /// <summary>
        /// Requires an exact type match, and a null field equals only a null field.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            DeviceGroupsValue other = (DeviceGroupsValue)obj;
            if (other == null)
                return false;
            if (allDevice == null)
            {
                if (other.allDevice != null)
                    return false;
            }
            else if (!allDevice.Equals(other.allDevice))
                return false;
            if (display == null)
            {
                if (other.display != null)
                    return false;
            }
            else if (!display.Equals(other.display))
                return false;
            if (value == null)
            {
                if (other.value != null)
                    return false;
            }
            else if (!value.Equals(other.value))
                return false;
            return true;
        }

        public override string ToString()
        {
            return string.Format("Value: \"{0}\", Display: \"{1}\", allDevices: \"{2}\"", value, display, allDevice);
        }
    }
}

namespace MSTE.MultisetTemplateEditorUtilites
{
    using System.Collections.Generic;

    /// <summary>
    /// Keeps the merged list from FillModelGroups along with the DeviceGroupsValue property names
    /// used for display and value.
    /// </summary>
    public class ModelGroupSourceItem
    {
        private List<DeviceGroupsValue> dataSource;
        private string displayProperty;
        private string valueProperty;

        public List<DeviceGroupsValue> DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        public string DisplayProperty
        {
            get { return displayProperty; }
            set { displayProperty = value; }
        }

        public string ValueProperty
        {
            get { return valueProperty; }
            set { valueProperty = value; }
        }
    }
}
