using VELRITIX.AccessDevice.Common;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Paper confirmation setting for one cassette.
    /// </summary>
    public class InputPaperConfirmation : BaseDeviceControllerType
    {
        private string _cassette;
        private string _paperconfirmation;

        public string Cassette
        {
            get { return _cassette; }
            set { _cassette = value; }
        }

        public string Paperconfirmation
        {
            get { return _paperconfirmation; }
            set { _paperconfirmation = value; }
        }

        /// <summary>
        /// An empty cassette or confirmation value on either side matches anything. For example,
        /// ("1","") equals ("2","on").
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;

            if (obj is InputPaperConfirmation)
            {
                InputPaperConfirmation obj2 = (InputPaperConfirmation)obj;

                ret = (string.IsNullOrEmpty(obj2.Cassette) || string.IsNullOrEmpty(Cassette) || obj2.Cassette.Equals(Cassette))
                    && (string.IsNullOrEmpty(obj2.Paperconfirmation) || string.IsNullOrEmpty(Paperconfirmation) || obj2.Paperconfirmation.Equals(Paperconfirmation));
            }
            return ret;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("Cassette");
            savePropertiesNames.Add("Paperconfirmation");
        }
    }
}
