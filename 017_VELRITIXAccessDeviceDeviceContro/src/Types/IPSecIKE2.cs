namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Reflection;

    /// <summary>
    /// IKEv2 Properties. Contains all properties related to IKEv2 information
    /// </summary>
    public class IPSecIKE2 : BaseDeviceControllerType
    {
        string protocolMode;
                
        string sessionTime;

        string sessionDataSize;

        string pfsMode;

        string diffieHellmanMode;

        List<string> listDiffieHellman;

        List<string> listLifetimeMeasurement;

        bool? triplesDES = null;        

        bool? aes = null;

        bool? aesCBC192 = null;

        bool? aesCBC256 = null;

        bool? aesGCM128 = null;

        bool? aesGCM192 = null;

        bool? aesGCM256 = null;

        bool? aesCTR = null;

        bool? mD5 = null;

        bool? sHA1 = null;

        bool? sHA256 = null;

        bool? sHA384 = null;

        bool? sHA512 = null;	

        bool? aesXCBC = null;

        bool? hashAESGCM128 = null;

        bool? hashAESGCM192 = null;

        bool? hashAESGCM256 = null;

        bool? aesGMAC128 = null;

        bool? aesGMAC192 = null;

        bool? aesGMAC256 = null;

        bool? none = null;

        string lifetimeMeasurement;

        string esn;

        /// <summary>
        /// Both lists start empty so callers can add choices without a null check; Clone relies on
        /// them being non-null only to copy them.
        /// </summary>
        public IPSecIKE2() : base()
        {
            this.ListLifetimeMeasurement = new List<string>();
            this.ListDeffieHellman = new List<string>();
        }

        /// <summary>
        /// Only the five string settings are set here; every algorithm flag stays null, meaning
        /// unset, until it is registered.
        /// </summary>
        public IPSecIKE2(string diffieHellmanMode, string pfsMode, string protocolMode, string sessionDataSize, string sessionTime)
        {
            this.ListLifetimeMeasurement = new List<string>();
            this.ListDeffieHellman = new List<string>();
            this.DiffieHellmanMode = diffieHellmanMode;
            this.PFSMode = pfsMode;
            this.ProtocolMode = protocolMode;
            this.SessionDataSize = sessionDataSize;
            this.SessionTime = sessionTime;
        }

        /// <summary>
        /// Gets or sets the selected protocol mode. Applies to IKEv2.
        /// </summary>
        /// <value>Protocol mode as string.</value>
        public string ProtocolMode
        {
            get
            {
                return protocolMode;
            }

            set
            {
                protocolMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the session time. Applies to IKEv2.
        /// </summary>
        /// <value>Session time as string.</value>
        public string SessionTime
        {
            get
            {
                return sessionTime;
            }

            set
            {
                sessionTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the session data size. Applies to IKEv2.
        /// </summary>
        /// <value>Session data size as string value.</value>
        public string SessionDataSize
        {
            get
            {
                return sessionDataSize;
            }

            set
            {
                sessionDataSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the PFS mode. Applies to IKEv2.
        /// </summary>
        /// <value>PFSMode string value.</value>
        public string PFSMode
        {
            get
            {
                return this.pfsMode;
            }

            set
            {
                this.pfsMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the Diffie Hellman Mode. Applies to IKEv2.
        /// </summary>
        /// <value>Diffie Hellman mode as string value.</value>
        public string DiffieHellmanMode
        {
            get
            {
                return this.diffieHellmanMode;
            }

            set
            {
                this.diffieHellmanMode = value;
            }
        }

        /// <summary>
        /// Holds the Diffie-Hellman choices offered for selection, separate from the single chosen
        /// DiffieHellmanMode. It is not in the saved property names, so FillXmlElement never writes
        /// it.
        /// </summary>
        public List<string> ListDeffieHellman
        {
            get
            {
                return this.listDiffieHellman;
            }

            set
            {
                this.listDiffieHellman = value;
            }
        }

        /// <summary>
        /// Holds the lifetime measurement choices offered, separate from the chosen
        /// LifetimeMeasurement. Like the Diffie-Hellman list, it is never written to XML.
        /// </summary>
        public List<string> ListLifetimeMeasurement
        {
            get
            {
                return this.listLifetimeMeasurement;
            }

            set
            {
                this.listLifetimeMeasurement = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [triples DES] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? _3DES
        {
            get
            {
                return this.triplesDES;
            }

            set
            {
                this.triplesDES = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES
        {
            get
            {
                return this.aes;
            }

            set
            {
                this.aes = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES CBC 192] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_CBC_192
        {
            get
            {
                return this.aesCBC192;
            }

            set
            {
                this.aesCBC192 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES CBC 256] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_CBC_256
        {
            get
            {
                return this.aesCBC256;
            }

            set
            {
                this.aesCBC256 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GCM 128] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GCM_128
        {
            get
            {
                return this.aesGCM128;
            }

            set
            {
                this.aesGCM128 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GCM 192] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GCM_192
        {
            get
            {
                return this.aesGCM192;
            }

            set
            {
                this.aesGCM192 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GCM 256] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GCM_256
        {
            get
            {
                return this.aesGCM256;
            }

            set
            {
                this.aesGCM256 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES CTR] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_CTR
        {
            get
            {
                return this.aesCTR;
            }

            set
            {
                this.aesCTR = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [MD5] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? MD5
        {
            get
            {
                return this.mD5;
            }

            set
            {
                this.mD5 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SHA1] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? SHA1
        {
            get
            {
                return this.sHA1;
            }

            set
            {
                this.sHA1 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SHA256] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? SHA256
        {
            get
            {
                return this.sHA256;
            }

            set
            {
                this.sHA256 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SHA384] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? SHA384
        {
            get
            {
                return this.sHA384;
            }

            set
            {
                this.sHA384 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [SHA512] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? SHA512
        {
            get
            {
                return this.sHA512;
            }

            set
            {
                this.sHA512 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES XCBC] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_XCBC
        {
            get
            {
                return this.aesXCBC;
            }

            set
            {
                this.aesXCBC = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hash AES GCM 128] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? HASH_AES_GCM_128
        {
            get
            {
                return this.hashAESGCM128;
            }

            set
            {
                this.hashAESGCM128 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hash AES GCM 192] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? HASH_AES_GCM_192
        {
            get
            {
                return this.hashAESGCM192;
            }

            set
            {
                this.hashAESGCM192 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [hash AES GCM 256] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? HASH_AES_GCM_256
        {
            get
            {
                return this.hashAESGCM256;
            }

            set
            {
                this.hashAESGCM256 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GMAC 128] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GMAC_128
        {
            get
            {
                return this.aesGMAC128;
            }

            set
            {
                this.aesGMAC128 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GMAC 192] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GMAC_192
        {
            get
            {
                return this.aesGMAC192;
            }

            set
            {
                this.aesGMAC192 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [AES GMAC 256] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? AES_GMAC_256
        {
            get
            {
                return this.aesGMAC256;
            }

            set
            {
                this.aesGMAC256 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [NONE] is selected. Value can be null. Applies to IKEv2.
        /// </summary>
        /// <value>Value is bool.</value>
        public bool? NONE
        {
            get
            {
                return this.none;
            }

            set
            {
                this.none = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected lifetime measurement mode. Applies to IKEv2. Can be Lifetime or Data size.
        /// </summary>
        /// <value> Lifetime measurements option as a string.</value>
        public string LifetimeMeasurement
        {
            get
            {
                return lifetimeMeasurement;
            }

            set
            {
                lifetimeMeasurement = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected extended sequence number. Applies to IKEv2.
        /// </summary>
        /// <value>Extended Sequenece number as string value.</value>
        public string ESN
        {
            get
            {
                return esn;
            }

            set
            {
                esn = value;
            }
        }

        /// <summary>
        /// Finds the correct instance by name and changes values related to that name
        /// </summary>
        /// <param name="name">Name of the property from IPSecIKE2 model.</param>
        /// <param name="register">Boolean value to be set to the property.</param>
        public void RegisterValue(string name, bool? register)
        {
            // A null or empty name changes nothing.
            if (!String.IsNullOrEmpty(name))
            {
                // The lookup is against IPSecIKE2 itself rather than GetType(), so only properties
                // declared or inherited here are matched.
                System.Type type = typeof(IPSecIKE2);
                foreach (PropertyInfo propertyInfo in type.GetTypeInfo().GetProperties())
                {
                    // Only nullable bool properties can be set this way, and the name must match
                    // exactly, including case. For example "AES_GCM_128" sets AES_GCM_128, while
                    // "aes_gcm_128" or "ProtocolMode" changes nothing.
                    if (propertyInfo.PropertyType == typeof(bool?) && propertyInfo.Name.Equals(name))
                    {
                        // A null register value clears the flag back to unset, and Equals then
                        // treats that flag as matching anything.
                        propertyInfo.SetValue(this, register, null);
                    }
                }
            }
        }

        /// <summary>
        /// Only for GCM encryption modes. Adds HASH_ before encryption mode name to match the hash configuration.
        /// </summary>
        /// <param name="name">Encryption mode name.</param>
        /// <param name="register">Boolean value.</param>
        public void RegisterHashValue(string name, bool? register)
        {
            // Names for the hash section reuse the encryption names. Only names starting with
            // AES_GCM are remapped, so "AES_GCM_256" becomes "HASH_AES_GCM_256". Every other name,
            // such as "SHA256" or "AES_XCBC", goes straight to RegisterValue.
            if (!String.IsNullOrEmpty(name))
            {
                // 3DES and AES dont need any changes
                if (name.StartsWith("AES_GCM"))
                {
                    name = "HASH_" + name;
                }
                RegisterValue(name, register);
            }
        }

        /// <summary>
        /// Returns true if the instances are equal.
        /// </summary>
        /// <returns>true if the instances are equal.</returns>
        /// <param name="obj">Second object to be matched.</param>
        public override bool Equals(object obj)
        {
            bool retVal = false;
            if (obj is IPSecIKE2)
            {
                IPSecIKE2 ike2 = (IPSecIKE2)obj;

                // The Diffie-Hellman mode is only compared when this instance's PFS mode is not
                // "OFF", or when both sides have a mode. For example, PFS "OFF" with group A still
                // equals group B.
                retVal = this.PFSMode == "OFF"
                        || this.DiffieHellmanMode == null || ike2.DiffieHellmanMode == null
                        || this.DiffieHellmanMode == ike2.DiffieHellmanMode;

                // need to check for null because of reading from non saved file
                retVal = retVal && (this.PFSMode == null || ike2.PFSMode == null || this.PFSMode == ike2.PFSMode);

                retVal = retVal && (this.ProtocolMode == null || ike2.ProtocolMode == null || this.ProtocolMode == ike2.ProtocolMode);

                // Session data size is ignored when this instance measures by "Lifetime", so
                // differing sizes still count as equal in that mode.
                retVal = retVal
                         && (this.LifetimeMeasurement == "Lifetime"
                         || this.SessionDataSize == null || ike2.SessionDataSize == null || this.SessionDataSize == ike2.SessionDataSize);

                // Session time is always compared when both sides have a value, whatever the
                // lifetime measurement mode.
                retVal = retVal && (this.SessionTime == null || ike2.SessionTime == null || this.SessionTime == ike2.SessionTime);

                // When this instance's protocol mode is "AH", the encryption flags (3DES through
                // AES_CTR) are skipped entirely, so only hash settings decide the match.
                retVal = retVal && (this.ProtocolMode == "AH" || (this._3DES == null || ike2._3DES == null || this._3DES.Value == ike2._3DES.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES == null || ike2.AES == null || this.AES.Value == ike2.AES.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_CBC_192 == null || ike2.AES_CBC_192 == null || this.AES_CBC_192.Value == ike2.AES_CBC_192.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_CBC_256 == null || ike2.AES_CBC_256 == null || this.AES_CBC_256.Value == ike2.AES_CBC_256.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_GCM_128 == null || ike2.AES_GCM_128 == null || this.AES_GCM_128.Value == ike2.AES_GCM_128.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_GCM_192 == null || ike2.AES_GCM_192 == null || this.AES_GCM_192.Value == ike2.AES_GCM_192.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_GCM_256 == null || ike2.AES_GCM_256 == null || this.AES_GCM_256.Value == ike2.AES_GCM_256.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.AES_CTR == null || ike2.AES_CTR == null || this.AES_CTR.Value == ike2.AES_CTR.Value));

                // The hash flags are compared in every protocol mode.
                retVal = retVal && ((this.MD5 == null || ike2.MD5 == null || this.MD5.Value == ike2.MD5.Value));

                retVal = retVal && ((this.SHA1 == null || ike2.SHA1 == null || this.SHA1.Value == ike2.SHA1.Value));

                retVal = retVal && ((this.SHA256 == null || ike2.SHA256 == null || this.SHA256.Value == ike2.SHA256.Value));

                retVal = retVal && ((this.SHA384 == null || ike2.SHA384 == null || this.SHA384.Value == ike2.SHA384.Value));

                retVal = retVal && ((this.SHA512 == null || ike2.SHA512 == null || this.SHA512.Value == ike2.SHA512.Value));

                retVal = retVal && ((this.AES_XCBC == null || ike2.AES_XCBC == null || this.AES_XCBC.Value == ike2.AES_XCBC.Value));

                // The order of comparisons has no effect on the result, because each step only
                // ANDs into retVal.
                retVal = retVal && ((this.HASH_AES_GCM_192 == null || ike2.HASH_AES_GCM_192 == null || this.HASH_AES_GCM_192.Value == ike2.HASH_AES_GCM_192.Value));

                retVal = retVal && ((this.HASH_AES_GCM_128 == null || ike2.HASH_AES_GCM_128 == null || this.HASH_AES_GCM_128.Value == ike2.HASH_AES_GCM_128.Value));

                retVal = retVal && ((this.HASH_AES_GCM_256 == null || ike2.HASH_AES_GCM_256 == null || this.HASH_AES_GCM_256.Value == ike2.HASH_AES_GCM_256.Value));

                retVal = retVal && ((this.AES_GMAC_128 == null || ike2.AES_GMAC_128 == null || this.AES_GMAC_128.Value == ike2.AES_GMAC_128.Value));

                retVal = retVal && ((this.AES_GMAC_192 == null || ike2.AES_GMAC_192 == null || this.AES_GMAC_192.Value == ike2.AES_GMAC_192.Value));

                retVal = retVal && ((this.AES_GMAC_256 == null || ike2.AES_GMAC_256 == null || this.AES_GMAC_256.Value == ike2.AES_GMAC_256.Value));

                retVal = retVal && (this.ProtocolMode == "AH" || (this.NONE == null || ike2.NONE == null || this.NONE.Value == ike2.NONE.Value));

                // LifetimeMeasurement is compared in its own right here, even though it also gates
                // the session data size check above.
                retVal = retVal && (this.LifetimeMeasurement == null || ike2.LifetimeMeasurement == null || this.LifetimeMeasurement == ike2.LifetimeMeasurement);

                retVal = retVal && (this.ESN == null || ike2.ESN == null || this.ESN == ike2.ESN);
            }

            return retVal;
        }

        /// <summary>
        /// Inits the property names.
        /// </summary>
        protected override void Init()
        {            
            this.savePropertiesNames.Add("DiffieHellmanMode");
            this.savePropertiesNames.Add("IkePhase2Mode");
            this.savePropertiesNames.Add("AES");
            this.savePropertiesNames.Add("_3DES");            
            this.savePropertiesNames.Add("AES_CBC_192");
            this.savePropertiesNames.Add("AES_CBC_256");
            this.savePropertiesNames.Add("AES_GCM_128");
            this.savePropertiesNames.Add("AES_GCM_192");
            this.savePropertiesNames.Add("AES_GCM_256");            
            this.savePropertiesNames.Add("AES_CTR");
            this.savePropertiesNames.Add("NONE");
            this.savePropertiesNames.Add("MD5");
            this.savePropertiesNames.Add("SHA1");
            this.savePropertiesNames.Add("SHA256");
            this.savePropertiesNames.Add("SHA384");
            this.savePropertiesNames.Add("SHA512");
            this.savePropertiesNames.Add("AES_XCBC");
            this.savePropertiesNames.Add("HASH_AES_GCM_128");
            this.savePropertiesNames.Add("HASH_AES_GCM_192");
            this.savePropertiesNames.Add("HASH_AES_GCM_256");            
            this.savePropertiesNames.Add("AES_GMAC_128");
            this.savePropertiesNames.Add("AES_GMAC_192");
            this.savePropertiesNames.Add("AES_GMAC_256");
            this.savePropertiesNames.Add("ProtocolMode");
            this.savePropertiesNames.Add("SessionTime");
            this.savePropertiesNames.Add("SessionDataSize");
            this.savePropertiesNames.Add("PFSMode");
            this.savePropertiesNames.Add("LifetimeMeasurement");
            this.savePropertiesNames.Add("ESN");
        }

        /// <summary>
        /// The two lists are copied into new instances so that editing the clone's choices does not
        /// change the original. The strings inside are shared, which is harmless because strings
        /// are immutable.
        /// </summary>
        public override object Clone()
        {
            IPSecIKE2 clone = (IPSecIKE2)base.Clone();

            if (this.ListDeffieHellman != null)
            {
                clone.ListDeffieHellman = new List<string>(this.ListDeffieHellman);
            }

            if (this.ListLifetimeMeasurement != null)
            {
                clone.ListLifetimeMeasurement = new List<string>(this.ListLifetimeMeasurement);
            }

            return clone;
        }

        /// <summary>
        /// Writes one element per saved property that has a value. Null strings and unset nullable
        /// flags are left out, so an unset flag produces no element rather than "False". A null
        /// target element is ignored.
        /// </summary>
        public override void FillXmlElement(XElement xmlElement)
        {
            if (xmlElement == null)
            {
                return;
            }

            foreach (string name in this.savePropertiesNames)
            {
                // GetType() is used so that a subclass resolves its own properties by name.
                PropertyInfo pi = this.GetType().GetTypeInfo().GetProperty(name);

                if (pi != null)
                {
                    object value = pi.GetValue(this, null);

                    if (value != null)
                    {
                        // Nullable bools are written through ToString, giving "True" or "False".
                        BaseDeviceControllerType.AddElement(xmlElement, name, value.ToString());
                    }
                }
            }
        }

        
    }
}
