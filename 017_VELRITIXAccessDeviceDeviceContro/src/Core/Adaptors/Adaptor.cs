namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors
{
    public abstract class Adaptor
    {
        /// <summary>
        /// What Connect and the send calls of an adaptor return on success.
        /// </summary>
        public const int ADAPTOR_OK = 0;

        /// <summary>The adaptor type name of the SNMP adaptor (as GetAdaptorType lists it).</summary>
        public const string ADAPTOR_TYPE_SNMP = "Snmp";

        private bool isValid = true;
        private bool allowClose = true;
        private string adaptorName;

        public string AdaptorName
        {
            get { return adaptorName; }
            protected set { adaptorName = value; }
        }

        public bool IsValid
        {
            get { return isValid; }
            protected set { isValid = value; }
        }

        /// <summary>
        /// Close has no effect while AllowClose is false, so the adaptor stays valid. Derived
        /// overrides should call this to keep that rule.
        /// </summary>
        public virtual void Close()
        {
            if (allowClose)
                isValid = false;
        }

        /// <summary>
        /// This has a public setter, so any holder can stop Close from invalidating the adaptor.
        /// </summary>
        public bool AllowClose
        {
            get { return allowClose; }
            set { allowClose = value; }
        }

        protected Adaptor()
        { }
    }
}
