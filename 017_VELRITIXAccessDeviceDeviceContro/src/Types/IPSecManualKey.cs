namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System.Xml.Linq;
    using System.Reflection;

    /// <summary>
    /// Manual-key IPsec settings: modes, SPI values and keys for each direction, all kept as
    /// strings exactly as entered.
    /// </summary>
    public class IPSecManualKey : BaseDeviceControllerType
    {
        private string protocolMode;

        private string hashMode;

        private string encryptionMode;

        private string spiFormat;

        private string spiForInbound;

        private string spiForOutbound;

        private string keyFormat;

        private string authenticationKeyForInbound;

        private string authenticationKeyForOutbound;

        private string encryptionKeyForInbound;

        private string encryptionKeyForOutbound;

        /// <summary>
        /// Gets or sets the selected protocol mode in manual key menu. Applies to Manual key.
        /// </summary>
        /// <value>Protocol mode as string.</value>
        public string ProtocolMode
        {
            get
            {
                return this.protocolMode;
            }

            set
            {
                this.protocolMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected hash mode. Applies to Manual key.
        /// </summary>
        /// <value>Hash mode as string.</value>
        public string HashMode
        {
            get
            {
                return this.hashMode;
            }

            set
            {
                this.hashMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected encryption mode. Applies to Manual key.
        /// </summary>
        /// <value>Encryption mode as string.</value>
        public string EncryptionMode
        {
            get
            {
                return this.encryptionMode;
            }

            set
            {
                this.encryptionMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected SPI format mode. Applies to Manual key.
        /// </summary>
        /// <value>SPI format mode as string.</value>
        public string SpiFormat
        {
            get
            {
                return this.spiFormat;
            }

            set
            {
                this.spiFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the SPI in-bound. Applies to Manual key.
        /// </summary>
        /// <value>SPI in-bound as string.</value>
        public string SpiForInbound
        {
            get
            {
                return this.spiForInbound;
            }

            set
            {
                this.spiForInbound = value;
            }
        }

        /// <summary>
        /// Gets or sets the SPI out-bound. Applies to Manual key.
        /// </summary>
        /// <value>SPI out-bound as string.</value>
        public string SpiForOutbound
        {
            get
            {
                return this.spiForOutbound;
            }

            set
            {
                this.spiForOutbound = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected key format mode. Applies to Manual key.
        /// </summary>
        /// <value>Key format mode as string.</value>
        public string KeyFormat
        {
            get
            {
                return this.keyFormat;
            }

            set
            {
                this.keyFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the authentication key for in-bound. Applies to Manual key.
        /// </summary>
        /// <value>Authentication key for in bound as string.</value>
        public string AuthenticationKeyForInbound
        {
            get
            {
                return this.authenticationKeyForInbound;
            }

            set
            {
                this.authenticationKeyForInbound = value;
            }
        }

        /// <summary>
        /// Gets or sets the authentication key for out-bound. Applies to Manual key.
        /// </summary>
        /// <value>Authentication key for out bound as string.</value>
        public string AuthenticationKeyForOutbound
        {
            get
            {
                return this.authenticationKeyForOutbound;
            }

            set
            {
                this.authenticationKeyForOutbound = value;
            }
        }

        /// <summary>
        /// Gets or sets the encryption key for in-bound. Applies to Manual key.
        /// </summary>
        /// <value>Encryption key for in bound as string.</value>
        public string EncryptionKeyForInbound
        {
            get
            {
                return this.encryptionKeyForInbound;
            }

            set
            {
                this.encryptionKeyForInbound = value;
            }
        }

        /// <summary>
        /// Gets or sets the encryption key for out-bound. Applies to Manual key.
        /// </summary>
        /// <value>Encryption key for out bound as string.</value>
        public string EncryptionKeyForOutbound
        {
            get
            {
                return this.encryptionKeyForOutbound;
            }

            set
            {
                this.encryptionKeyForOutbound = value;
            }
        }

        /// <summary>
        /// Inits the property names.
        /// </summary>
        protected override void Init()
        {
            this.savePropertiesNames.Add("ProtocolMode");
            this.savePropertiesNames.Add("HashMode");
            this.savePropertiesNames.Add("EncryptionMode");
            this.savePropertiesNames.Add("SpiFormat");
            this.savePropertiesNames.Add("SpiForInbound");
            this.savePropertiesNames.Add("SpiForOutbound");
            this.savePropertiesNames.Add("KeyFormat");
            this.savePropertiesNames.Add("AuthenticationKeyForInbound");
            this.savePropertiesNames.Add("AuthenticationKeyForOutbound");
            this.savePropertiesNames.Add("EncryptionKeyForInbound");
            this.savePropertiesNames.Add("EncryptionKeyForOutbound");
        }

        /// <summary>
        /// All fields are strings, so whatever the base Clone copies needs no further copying of
        /// its own here.
        /// </summary>
        public override object Clone()
        {
            return (IPSecManualKey)base.Clone();
        }

        /// <summary>
        /// Each field matches when either side is null or both are equal with ordinal comparison,
        /// so partly filled settings equal any instance that agrees on the fields both sides have.
        /// Any other type of object returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool retVal = false;
            if (obj is IPSecManualKey)
            {
                IPSecManualKey man = (IPSecManualKey)obj;

                // need to check for null because of reading from non saved file
                retVal = this.ProtocolMode == null || man.ProtocolMode == null || this.ProtocolMode == man.ProtocolMode;

                retVal = retVal && (this.HashMode == null || man.HashMode == null || this.HashMode == man.HashMode);

                retVal = retVal && (this.EncryptionMode == null || man.EncryptionMode == null || this.EncryptionMode == man.EncryptionMode);

                retVal = retVal && (this.SpiFormat == null || man.SpiFormat == null || this.SpiFormat == man.SpiFormat);

                retVal = retVal && (this.SpiForInbound == null || man.SpiForInbound == null || this.SpiForInbound == man.SpiForInbound);

                retVal = retVal && (this.SpiForOutbound == null || man.SpiForOutbound == null || this.SpiForOutbound == man.SpiForOutbound);

                retVal = retVal && (this.KeyFormat == null || man.KeyFormat == null || this.KeyFormat == man.KeyFormat);

                // The keys are compared as the raw strings, so the same key written in a different
                // case or format counts as a difference.
                retVal = retVal && (this.AuthenticationKeyForInbound == null || man.AuthenticationKeyForInbound == null 
                         || this.AuthenticationKeyForInbound == man.AuthenticationKeyForInbound);

                retVal = retVal && (this.AuthenticationKeyForOutbound == null || man.AuthenticationKeyForOutbound == null 
                         || this.AuthenticationKeyForOutbound == man.AuthenticationKeyForOutbound);

                retVal = retVal && (this.EncryptionKeyForInbound == null || man.EncryptionKeyForInbound == null 
                         || this.EncryptionKeyForInbound == man.EncryptionKeyForInbound);

                retVal = retVal && (this.EncryptionKeyForOutbound == null || man.EncryptionKeyForOutbound == null
                         || this.EncryptionKeyForOutbound == man.EncryptionKeyForOutbound);
            }

            return retVal;
        }

        /// <summary>
        /// Writes each saved property that is not null; empty strings are still written as empty
        /// elements.
        /// </summary>
        public override void FillXmlElement(XElement xmlElement)
        {
            if (xmlElement == null)
            {
                return;
            }

            foreach (string name in this.savePropertiesNames)
            {
                PropertyInfo pi = this.GetType().GetTypeInfo().GetProperty(name);

                if (pi != null)
                {
                    object value = pi.GetValue(this, null);

                    if (value != null)
                    {
                        BaseDeviceControllerType.AddElement(xmlElement, name, value.ToString());
                    }
                }
            }
        }

    }
}
