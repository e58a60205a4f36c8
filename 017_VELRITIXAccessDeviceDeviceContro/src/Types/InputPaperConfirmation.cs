/*
 * Pairs a cassette name with its paper confirmation setting. Equals lets a null or empty value on
 * either side match anything, so the test reads the same both ways. Values filled in on both sides
 * must be equal strings. Example: Cassette "" against "A" passes, and "A" against "B" fails.
 */
using VELRITIX.AccessDevice.Common;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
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

        public override bool Equals(object obj)
        {
            bool ret = false;

            if (obj is InputPaperConfirmation)
            {
                InputPaperConfirmation other = (InputPaperConfirmation)obj;

                ret = (string.IsNullOrEmpty(other.Cassette) || string.IsNullOrEmpty(Cassette) || other.Cassette.Equals(Cassette))
                    && (string.IsNullOrEmpty(other.Paperconfirmation) || string.IsNullOrEmpty(Paperconfirmation) || other.Paperconfirmation.Equals(Paperconfirmation));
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
