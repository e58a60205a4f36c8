/*
 * Holds SHA-1 and SHA-2 text values. Equals treats an argument value of exactly "" as matching
 * anything, but a null on the argument matches only a null here. Example: the argument's Sha1 ""
 * matches any Sha1, while the argument's Sha1 null against this object's "ab" fails.
 */
using VELRITIX.AccessDevice.Common;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class Hash : BaseDeviceControllerType
    {
        private string _sha1;
        private string _sha2;

        public string Sha1
        {
            get { return _sha1; }
            set { _sha1 = value; }
        }

        public string Sha2
        {
            get { return _sha2; }
            set { _sha2 = value; }
        }

        public override bool Equals(object obj)
        {
            bool ret = false;

            if (obj is Hash)
            {
                Hash hash = (Hash)obj;
                ret = (hash.Sha1 == "" || hash.Sha1 == this.Sha1) && (hash.Sha2 == "" || hash.Sha2 == this.Sha2);
            }

            return ret;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("Sha1");
            savePropertiesNames.Add("Sha2");
        }
    }
}
