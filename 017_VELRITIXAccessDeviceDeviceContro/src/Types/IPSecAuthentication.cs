namespace VELRITIX.AccessDevice.DeviceController.Types
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Reflection;

    /// <summary>
    /// Class that represents all properties related to IPSec Authentication popup
    /// </summary>
    public class IPSecAuthentication : BaseDeviceControllerType
    {    
        private string authenticationMode;

        private string sharedKey;

        private string idType;

        private List<string> listIdType;

        private string id;

        public IPSecAuthentication() : base()
        {
            this.ListIdType = new List<string>();
        }

        /// <summary>
        /// Gets or sets the selected authentication mode.
        /// </summary>
        /// <value>Authentication mode as string.</value>
        public string AuthenticationMode
        {
            get
            {
                return this.authenticationMode;
            }

            set
            {
                this.authenticationMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the shared key.
        /// </summary>
        /// <value>Shared key as string.</value>
        public string SharedKey
        {
            get
            {
                return this.sharedKey;
            }

            set
            {
                this.sharedKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected ID type.
        /// </summary>
        /// <value>Selected ID type as string.</value>
        public string IdType
        {
            get
            {
                return this.idType;
            }

            set
            {
                this.idType = value;
            }
        }

        /// <summary>
        /// Gets or sets the list containing all the ID types.
        /// </summary>
        /// <value>List of ID types as string.</value>
        public List<string> ListIdType
        {
            get
            {
                return this.listIdType;
            }

            set
            {
                this.listIdType = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected ID.
        /// </summary>
        /// <value>ID as string.</value>
        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Inits the property names.
        /// </summary>
        protected override void Init()
        {
            this.savePropertiesNames.Add("AuthenticationMode");
            this.savePropertiesNames.Add("SharedKey");
            this.savePropertiesNames.Add("IdType");
            this.savePropertiesNames.Add("Id");
        }

        /// <summary>
        /// A new list is made so that the clone's ID type options can change independently of the
        /// original.
        /// </summary>
        public override object Clone()
        {
            IPSecAuthentication clone = (IPSecAuthentication)base.Clone();

            if (this.ListIdType != null)
            {
                clone.ListIdType = new List<string>(this.ListIdType);
            }

            return clone;
        }

        /// <summary>
        /// Returns true if the instances are equal.
        /// </summary>
        /// <returns>true if the instances are equal.</returns>
        /// <param name="obj">Second object to be matched.</param>
        public override bool Equals(object obj)
        {
            bool retVal = false;
            if (obj is IPSecAuthentication)
            {
                IPSecAuthentication auth = (IPSecAuthentication)obj;
                // A null on either side counts as a match for each field, so an instance with
                // nothing set equals any IPSecAuthentication. Any other type of object returns
                // false.
                retVal = this.AuthenticationMode == null || auth.AuthenticationMode == null
                         || this.AuthenticationMode == auth.AuthenticationMode;

                // The shared key is compared as plain text with ordinal string equality.
                retVal = retVal && (this.SharedKey == null || auth.SharedKey == null || this.SharedKey == auth.SharedKey);

                retVal = retVal && (this.IdType == null || auth.IdType == null || this.IdType == auth.IdType);

                retVal = retVal && (this.Id == null || auth.Id == null || this.Id == auth.Id);
            }

            return retVal;
        }

        /// <summary>
        /// Only non-null values among the four saved names become elements, in the order they were
        /// added in Init. ListIdType is never written.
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
