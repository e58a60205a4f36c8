/*
 * Holds six optional text settings, one per cipher name, and decides whether two such objects
 * agree. Equals treats a setting that is null or empty on either side as matching anything, so
 * only settings filled in on both objects must be equal, and the test gives the same answer
 * whichever object it is called on. Init adds the six public property names to the inherited
 * savePropertiesNames list.
 */
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public class EncryptionProtocol : BaseDeviceControllerType
    {
        private string _des;
        private string _3des;
        private string _aes;
        private string _arc_four;
        private string _aes_gcm;
        private string _chacha20_poly1305;

        public string Des
        {
            set
            {
                _des = value;
            }
            get
            {
                return _des;
            }
        }

        public string _3Des
        {
            set
            {
                _3des = value;
            }
            get
            {
                return _3des;
            }
        }
        public string Aes
        {
            set
            {
                _aes = value;
            }
            get
            {
                return _aes;
            }
        }
        public string Arc_four
        {
            set
            {
                _arc_four = value;
            }
            get
            {
                return _arc_four;
            }
        }

        public string Aes_gcm
        {
            get { return _aes_gcm; }
            set { _aes_gcm = value; }
        }

        public string Chacha20_poly1305
        {
            get { return _chacha20_poly1305; }
            set { _chacha20_poly1305 = value; }
        }

        /// <summary>
        /// Any argument that is not an EncryptionProtocol, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool ret = false;
            if (obj is EncryptionProtocol)
            {
                EncryptionProtocol encryptProt = (EncryptionProtocol)obj;
                // The result starts at true, and each of the six &= lines can only clear it.
                // Example: Aes "X" against Aes "" passes, and "X" against "X" passes. "X" against
                // "Y" makes the whole result false, whatever the other five settings hold.
                ret = true;
                ret &= string.IsNullOrEmpty(encryptProt.Des) || string.IsNullOrEmpty(this.Des) || encryptProt.Des == this.Des;
                ret &= string.IsNullOrEmpty(encryptProt._3Des) || string.IsNullOrEmpty(this._3Des) || encryptProt._3Des == this._3Des;
                ret &= string.IsNullOrEmpty(encryptProt.Aes) || string.IsNullOrEmpty(this.Aes) || encryptProt.Aes == this.Aes;
                ret &= string.IsNullOrEmpty(encryptProt.Arc_four) || string.IsNullOrEmpty(this.Arc_four) || encryptProt.Arc_four == this.Arc_four;
                ret &= string.IsNullOrEmpty(encryptProt.Aes_gcm) || string.IsNullOrEmpty(this.Aes_gcm) || encryptProt.Aes_gcm == this.Aes_gcm;
                ret &= string.IsNullOrEmpty(encryptProt.Chacha20_poly1305) || string.IsNullOrEmpty(this.Chacha20_poly1305) || encryptProt.Chacha20_poly1305 == this.Chacha20_poly1305;
            }
            return ret;
        }

        /// <summary>
        /// Each string is spelled exactly like one of the property names above, including the
        /// leading underscore of _3Des, so keep them in step when renaming a property.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("Des");
            savePropertiesNames.Add("_3Des");
            savePropertiesNames.Add("Aes");
            savePropertiesNames.Add("Arc_four");
            savePropertiesNames.Add("Aes_gcm");
            savePropertiesNames.Add("Chacha20_poly1305");
        }
    }
}
